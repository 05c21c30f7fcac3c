/*
 * Checks that a client made by GrpcClientFactory sends the static JwtToken as a Bearer
 * Authorization header. A local HttpListener on a free loopback port stands in for the server: it
 * answers one gRPC-Web text call with an empty message and status OK, and hands back the header it
 * received. ProbeClient makes that single unary call. JwtToken is static and shared by every test
 * in the process, so it is cleared in a finally block.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Xunit;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Tests.Spa
{
    // Every gRPC call of the signed-in user must carry the token that sign-in stored, as a Bearer header.
    public class GrpcClientFactoryTests
    {
        [Fact]
        public async Task Calls_carry_the_signed_in_token_as_bearer_header()
        {
            int port = GetFreePort();
            using var listener = new HttpListener();
            // HttpListener needs a prefix that ends in "/", on the same host and port the factory
            // is given below.
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();

            // The server side records the header and answers an empty message with status OK (gRPC-Web text).
            var received = Task.Run(async () =>
            {
                var context = await listener.GetContextAsync();
                string authorization = context.Request.Headers["Authorization"];
                // A gRPC-Web data frame is one flag byte followed by a four-byte big-endian
                // length. Flag 0 with length 0 is an empty message, which is what Empty serializes
                // to.
                byte[] message = { 0x00, 0, 0, 0, 0 };
                byte[] trailer = System.Text.Encoding.ASCII.GetBytes("grpc-status:0\r\n");
                byte[] trailerFrame = new byte[5 + trailer.Length];
                // Flag 0x80 marks the trailer frame, which carries grpc-status.
                trailerFrame[0] = 0x80;
                // Only the lowest length byte is written, so this works only while the trailer is
                // under 256 bytes; "grpc-status:0\r\n" is 15.
                trailerFrame[4] = (byte)trailer.Length;
                trailer.CopyTo(trailerFrame, 5);
                // Each frame is Base64-encoded on its own and the two encodings are joined, as the
                // text variant of gRPC-Web sends its body.
                byte[] body = System.Text.Encoding.ASCII.GetBytes(Convert.ToBase64String(message) + Convert.ToBase64String(trailerFrame));
                context.Response.ContentType = "application/grpc-web-text";
                context.Response.OutputStream.Write(body);
                context.Response.Close();
                return authorization;
            });

            // GrpcPath is empty, so calls go straight to the listener's root.
            var factory = new GrpcClientFactory(new AppConfiguration { GrpcBaseAddress = $"http://127.0.0.1:{port}", GrpcPath = string.Empty });
            GrpcClientFactory.JwtToken = "signed-in-token";
            try
            {
                await factory.CreateClient<ProbeClient>().PingAsync(new Empty());
            }
            finally
            {
                // Reset even when the call throws, so the token cannot leak into other tests.
                GrpcClientFactory.JwtToken = null;
            }

            // Awaiting the server task also surfaces any exception the listener side threw.
            Assert.Equal("Bearer signed-in-token", await received);
        }

        private static int GetFreePort()
        {
            // Port 0 lets the system choose an unused port. The listener is stopped before the
            // port is returned, so HttpListener can bind to it.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        // A client of one unary method, shaped like the generated clients the factory creates.
        private class ProbeClient : ClientBase<ProbeClient>
        {
            /// <summary>
            /// Empty is serialized with protobuf both ways; both the request and the response use
            /// this marshaller.
            /// </summary>
            private static readonly Marshaller<Empty> EmptyMarshaller = Marshallers.Create(o => o.ToByteArray(), Empty.Parser.ParseFrom);
            /// <summary>
            /// Unary method "Ping" of service "Probe"; the name only has to exist in the client,
            /// because the listener answers any path.
            /// </summary>
            private static readonly Method<Empty, Empty> PingMethod = new(MethodType.Unary, "Probe", "Ping", EmptyMarshaller, EmptyMarshaller);

            public ProbeClient(ChannelBase channel) : base(channel)
            {
            }

            /// <summary>
            /// Used only by NewInstance, which ClientBase calls when it derives a client with a
            /// changed configuration.
            /// </summary>
            private ProbeClient(ClientBaseConfiguration configuration) : base(configuration)
            {
            }

            public AsyncUnaryCall<Empty> PingAsync(Empty request) =>
                CallInvoker.AsyncUnaryCall(PingMethod, null, new CallOptions(), request);

            protected override ProbeClient NewInstance(ClientBaseConfiguration configuration) => new(configuration);
        }
    }
}
