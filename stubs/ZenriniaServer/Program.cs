// Stand-in for the Zenrinia back-end server (not part of this code): `dotnet run --project stubs/ZenriniaServer`.

ZenriniaServer.ZenriniaServerHost.Build(args).Run();
