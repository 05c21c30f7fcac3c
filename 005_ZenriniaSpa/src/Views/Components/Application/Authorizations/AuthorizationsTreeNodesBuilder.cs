using Gallerio.Zenrinia.Data.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.Application;

namespace Zenrinia.Spa.Views.Components.Application.Authorizations;

public class AuthorizationsTreeNodesBuilder
{
    /// <summary>
    /// Seeded with 1000, above every fixed object id passed in below (1 to 82), so ids taken from
    /// the counter stay apart from those fixed ids.
    /// </summary>
    private readonly UtilCounter _counter = new(1000);
    private IEnumerable<UserAuthorization> _userAuthorizationsDenied = Enumerable.Empty<UserAuthorization>();
    private List<AuthorizationsTreeNodeData> _nodes = new();
    
    /// <summary>
    /// The sequence is kept as given and searched again for every leaf. A null sequence fails at
    /// the first leaf, and an empty one leaves every leaf ticked.
    /// </summary>
    public AuthorizationsTreeNodesBuilder(IEnumerable<UserAuthorization> authorizationsDenied)
    {
        _userAuthorizationsDenied = authorizationsDenied;
    }

    /// <summary>
    /// A denial matches only on the pair (object id, authorization id). The same authorization id
    /// under another object does not count.
    /// </summary>
    private bool IsAuthorizationDenied(int objectId, int authorizationId)
    {
        // This is a linear scan per leaf, and the sequence is enumerated again on each call. A
        // lazy query passed to the constructor is therefore re-run once per leaf.
        return _userAuthorizationsDenied.Any(o => o.ObjectId == objectId && o.AuthorizationId == authorizationId);
    }

    /// <summary>
    /// Roots have parent ids of 0. Callers pass 0 or omit the id for roots whose object id should
    /// come from the counter.
    /// </summary>
    private AuthorizationsTreeNodeData CreateRootNode(string name, int? id = null)
    {
        // A null id and an id of 0 both fail the "> 0" test, so both take a counter value. Each
        // such root draws twice from the counter: once for Id/IdObject and once for IdNode. For
        // example, if the first root takes 1000 for its ids, its IdNode is the next counter value.
        int nodeId = id > 0 ? id.Value : (int)_counter.GetAndIncrement();
        // Id and IdObject share one value so that child label nodes can read parent.IdObject as
        // their IdParent.
        AuthorizationsTreeNodeData node = new AuthorizationsTreeNodeData 
        {
            Description = name,
            Id = nodeId,
            IdObject = nodeId,
            IdNode = _counter.GetAndIncrement(),
            IdParent = 0,
            IdParentNode = 0,
            IsLeaf = false,
        };
        
        // Nodes are appended in creation order, so every parent precedes its children in the
        // returned list.
        _nodes.Add(node);
        
        return node;
    }
    
    /// <summary>
    /// A label node carries its own fixed object id. It links to the parent by object id in
    /// IdParent and by node id in IdParentNode.
    /// </summary>
    private AuthorizationsTreeNodeData CreateChildLabelNode(AuthorizationsTreeNodeData parent, string name, int idObject)
    {
        // IdNode always comes from the counter, even though Id and IdObject are fixed. Label nodes
        // therefore never share a node id with another node.
        AuthorizationsTreeNodeData node = new AuthorizationsTreeNodeData 
        {
            Description = name,
            Id = idObject,
            IdObject = idObject,
            IdNode = _counter.GetAndIncrement(),
            IdParent = parent.IdObject,
            IdParentNode = parent.IdNode,
            IsLeaf = false,
        };
        
        _nodes.Add(node);
        return node;
    }

    /// <summary>
    /// The leaf takes its object id from the parent, so a permission is identified by the parent's
    /// object plus idAuth.
    /// </summary>
    private AuthorizationsTreeNodeData CreateChildCheckedNode(AuthorizationsTreeNodeData parent, string name, int idAuth)
    {
        // Leaves have no object id of their own. The denial lookup uses the parent's IdObject.
        int idObject = parent.IdObject;
        // Every permission starts ticked. Only a matching denied entry clears it.
        bool selected = !IsAuthorizationDenied(idObject, idAuth);
        // Leaves set no Id and no IdNode. Both IdParent and IdParentNode hold the parent's node
        // id, not its object id.
        AuthorizationsTreeNodeData node = new AuthorizationsTreeNodeData 
        {
            IdAuthorization = idAuth,
            IdObject = idObject,
            Description = name,
            Selected = selected,
            IdParent = parent.IdNode,
            IdParentNode = parent.IdNode,
            IsLeaf = true,
        };
        
        _nodes.Add(node);
        return node;
    }

    /// <summary>
    /// All nodes go into the instance's list. A second call on the same builder appends a second
    /// set of nodes with new counter ids, so build once per instance.
    /// </summary>
    public List<AuthorizationsTreeNodeData> CreateAuthorizationsTreeNodes(bool hasHRModule)
    {
        // Root Node Attività
        AuthorizationsTreeNodeData activityRootNode = CreateRootNode("Attività");
        
        // Foglia Attività -> Cartellino
        AuthorizationsTreeNodeData activityRoot1Node = CreateChildLabelNode(activityRootNode, "Cartellino", 5);
        // Foglia Attività -> Cartellino -> Accede
        CreateChildCheckedNode(activityRoot1Node, "Accede", 6);
        
        // Foglia Attività -> Anomalie
        AuthorizationsTreeNodeData activityRoot2Node = CreateChildLabelNode(activityRootNode, "Anomalie", 7);
        // Foglia Attività -> Anomalie -> Accede
        CreateChildCheckedNode(activityRoot2Node, "Accede", 8);
        
        // Foglia Attività -> Giustificativi
        AuthorizationsTreeNodeData activityRoot3Node = CreateChildLabelNode(activityRootNode, "Giustificativi", 9);
        // Foglia Attività -> Giustificativi -> Accede
        CreateChildCheckedNode(activityRoot3Node, "Accede", 10);
        
        // Foglia Attività -> Reperibilità
        AuthorizationsTreeNodeData activityRootReperibilitaNode = CreateChildLabelNode(activityRootNode, "Reperibilità", 73);
        // Foglia Attività -> Reperibilità -> Accede
        CreateChildCheckedNode(activityRootReperibilitaNode, "Accede", 74);
        
        // Foglia Attività -> Richieste
        AuthorizationsTreeNodeData activityRootRichiesteNode = CreateChildLabelNode(activityRootNode, "Richieste", 11);
        // Foglia Attività -> Richieste -> Accede
        CreateChildCheckedNode(activityRootRichiesteNode, "Accede", 12);
        
        // Foglia Attività -> Pianifica orari
        AuthorizationsTreeNodeData activityRootPianificaNode = CreateChildLabelNode(activityRootNode, "Pianifica orari", 49);
        // Foglia Attività -> Pianifica orari -> Accede
        CreateChildCheckedNode(activityRootPianificaNode, "Accede", 50);

        
        // Foglia Attività -> Passaggio paghe
        AuthorizationsTreeNodeData activityRoot4Node = CreateChildLabelNode(activityRootNode, "Passaggio paghe", 13);
        // Foglia Attività -> Passaggio paghe -> Accede
        CreateChildCheckedNode(activityRoot4Node, "Accede", 14);
        
        // Foglia Attività -> Stampa libro presenze
        AuthorizationsTreeNodeData activityRoot5Node = CreateChildLabelNode(activityRootNode, "Stampa libro presenze", 15);
        // Foglia Attività -> Stampa libro presenze -> Accede
        CreateChildCheckedNode(activityRoot5Node, "Accede", 16);
        
        // Foglia Attività -> Richieste elaborazione
        AuthorizationsTreeNodeData activityRoot6Node = CreateChildLabelNode(activityRootNode, "Richieste elaborazione", 17);
        // Foglia Attività -> Richieste elaborazione -> Accede
        CreateChildCheckedNode(activityRoot6Node, "Accede", 18);
        
        // Foglia Attività -> Coda elaborazione
        AuthorizationsTreeNodeData activityRoot7Node = CreateChildLabelNode(activityRootNode, "Coda elaborazione", 19);
        // Foglia Attività -> Coda elaborazione -> Accede
        CreateChildCheckedNode(activityRoot7Node, "Accede", 20);
        
        // Foglia Attività -> Assenti e presenti
        AuthorizationsTreeNodeData activityRoot8Node = CreateChildLabelNode(activityRootNode, "Assenti e presenti", 23);
        // Foglia Attività -> Assenti e presenti -> Accede
        CreateChildCheckedNode(activityRoot8Node, "Accede", 24);
        
        // Foglia Attività -> Totali causali
        AuthorizationsTreeNodeData activityRootTotCausaliNode = CreateChildLabelNode(activityRootNode, "Totali causali", 25);
        // Foglia Attività -> Totali causali -> Accede
        CreateChildCheckedNode(activityRootTotCausaliNode, "Accede", 26);
        
        // Foglia Attività -> Piano assenze
        AuthorizationsTreeNodeData activityRootPianoAssenzeNode = CreateChildLabelNode(activityRootNode, "Piano assenze", 27);
        // Foglia Attività -> Piano assenze -> Accede
        CreateChildCheckedNode(activityRootPianoAssenzeNode, "Accede", 28);
        
        // Foglia Attività -> Risultati totalizzatori
        AuthorizationsTreeNodeData activityRootRisultatoTotalizzatoreNode = CreateChildLabelNode(activityRootNode, "Risultati totalizzatori", 29);
        // Foglia Attività -> Risultati totalizzatori -> Accede
        CreateChildCheckedNode(activityRootRisultatoTotalizzatoreNode, "Accede", 30);
        
        // Root Node Progetti E Spese
        AuthorizationsTreeNodeData projectRootNode = CreateRootNode("Progetti e Spese", 81);
      
        // Foglia Progetti E Spese -> Accede
        CreateChildCheckedNode(projectRootNode, "Accede", 82); // IDAuth 82
        // Foglia Progetti E Spese -> Configurazione progetti
        AuthorizationsTreeNodeData nodeProjectsConfigUtenteNode = CreateChildLabelNode(projectRootNode, "Configurazione progetti", 41);
        // Foglia Progetti E Spese -> Configurazione progetti -> Accede
        CreateChildCheckedNode(nodeProjectsConfigUtenteNode, "Accede", 42);
        // Foglia Progetti E Spese -> Configurazione note spesa
        AuthorizationsTreeNodeData nodeProjectConfigTrasfertisticheNode = CreateChildLabelNode(projectRootNode, "Configurazione note spesa", 43);
        // Foglia Progetti E Spese -> Configurazione note spesa -> Accede
        CreateChildCheckedNode(nodeProjectConfigTrasfertisticheNode, "Accede", 44);
        // Foglia Progetti E Spese -> Tempi su progetti
        AuthorizationsTreeNodeData nodeProjectesProjSpeseEsternaNode = CreateChildLabelNode(projectRootNode, "Tempi su progetti", 37);
        // Foglia Progetti E Spese -> Tempi su progetti -> Accede
        CreateChildCheckedNode(nodeProjectesProjSpeseEsternaNode, "Accede", 38);
        // Foglia Progetti E Spese -> Approvazione progetti
        AuthorizationsTreeNodeData nodeProjectesProjSpeseApprovazioneNode = CreateChildLabelNode(projectRootNode, "Approvazione progetti", 79);
        // Foglia Progetti E Spese -> Approvazione progetti -> Accede
        CreateChildCheckedNode(nodeProjectesProjSpeseApprovazioneNode, "Accede", 80);
        // Foglia Progetti E Spese -> Totali tempi su progetti
        AuthorizationsTreeNodeData nodeProjectesProjSpeseTotaliNode = CreateChildLabelNode(projectRootNode, "Totali tempi su progetti", 75);
        // Foglia Progetti E Spese -> Totali tempi su progetti -> Accede
        CreateChildCheckedNode(nodeProjectesProjSpeseTotaliNode, "Accede", 76);
        // Foglia Progetti E Spese -> Note spesa
        AuthorizationsTreeNodeData nodeProjectesProjNoteSpeseNode = CreateChildLabelNode(projectRootNode, "Note spesa", 39);
        // Foglia Progetti E Spese -> Note spesa -> Accede
        CreateChildCheckedNode(nodeProjectesProjNoteSpeseNode, "Accede", 40);
        // Foglia Progetti E Spese -> Totali note spesa
        AuthorizationsTreeNodeData nodeProjectesProjNoteSpeseTotaliNode = CreateChildLabelNode(projectRootNode, "Totali note spesa", 77);
        // Foglia Progetti E Spese -> Totali note spesa -> Accede
        CreateChildCheckedNode(nodeProjectesProjNoteSpeseTotaliNode, "Accede", 78);
        
        // Root Node Azienda
        AuthorizationsTreeNodeData aziendaRootNode = CreateRootNode("Azienda", 0);
        // Foglia Azienda -> Configurazione
        AuthorizationsTreeNodeData aziendaConfigNode = CreateChildLabelNode(aziendaRootNode, "Configurazione", 31);
        // Foglia Azienda -> Configurazione -> Accede
        CreateChildCheckedNode(aziendaConfigNode, "Accede", 32);
  
        
        // Root Node Presenze
        AuthorizationsTreeNodeData presenzeRootNode = CreateRootNode("Presenze",0);
        // Foglia Presenze -> Configurazione
        AuthorizationsTreeNodeData presenzeConfigNode = CreateChildLabelNode(presenzeRootNode, "Configurazione", 33);
        // Foglia Presenze -> Configurazione -> Accede
        CreateChildCheckedNode(presenzeConfigNode, "Accede", 34);        

        // Foglia Presenze -> Timbrature
        AuthorizationsTreeNodeData presenzeSupervisoreNode = CreateChildLabelNode(presenzeRootNode, "Timbrature", 1);
        // Foglia Presenze -> Timbrature -> Crea
        CreateChildCheckedNode(presenzeSupervisoreNode, "Crea", 2);
        // Foglia Presenze -> Timbrature -> Modifica
        CreateChildCheckedNode(presenzeSupervisoreNode, "Modifica", 3); 
        // Foglia Presenze -> Timbrature -> Disabilita
        CreateChildCheckedNode(presenzeSupervisoreNode, "Disabilita", 4);

        // Foglia Presenze -> Risultati di presenza
        AuthorizationsTreeNodeData presenzeAmministratoreRisultatoPresenzeNode = CreateChildLabelNode(presenzeRootNode, "Risultati di presenza", 69);
        // Foglia Presenze -> Risultati di presenza -> Modifica
        CreateChildCheckedNode(presenzeAmministratoreRisultatoPresenzeNode, "Modifica", 70);

        // Foglia Presenze -> Giornate di presenza
        AuthorizationsTreeNodeData presenzeGiornateDiPresenzaNode = CreateChildLabelNode(presenzeRootNode, "Giornate di presenza", 71);
        // Foglia Presenze -> Giornate di presenza -> Modifica
        CreateChildCheckedNode(presenzeGiornateDiPresenzaNode, "Modifica", 72);
     
        // Root Node Accessi
        AuthorizationsTreeNodeData accessiRootNode = CreateRootNode("Accessi",0);

        // This label sits directly under the Accessi root, with fixed object id 35.
        AuthorizationsTreeNodeData accessiAccountsNode = CreateChildLabelNode(accessiRootNode, "Configurazione", 35);
        // Foglia Accessi -> Configurazione -> Accede
        CreateChildCheckedNode(accessiAccountsNode, "Accede", 36);
    
        // Root Node Statistiche
        AuthorizationsTreeNodeData statisticheNode = CreateRootNode("Statistiche", 45);
        // Statistiche has no label level. The leaf hangs straight off the root and uses the root's
        // fixed object id 45 for its denial lookup.
        CreateChildCheckedNode(statisticheNode, "Accede", 46);
        
        // The HR branch is added only when the flag is set. Without it no node uses object ids 47
        // to 68, so denials for those ids are never shown.
        if (hasHRModule)
        {
            // Root Node Modulo HR
            AuthorizationsTreeNodeData hrRootNode = CreateRootNode("Modulo HR",47);
            // Foglia Modulo HR -> Accede
            CreateChildCheckedNode(hrRootNode, "Accede", 48);
            
            
            // Foglia Modulo HR -> HR_Configurazione
            AuthorizationsTreeNodeData hrConfigurazioneNode = CreateChildLabelNode(hrRootNode, "Configurazione", 51);
            // Foglia Modulo HR -> HR_Configurazione -> Accede
            CreateChildCheckedNode(hrConfigurazioneNode, "Accede", 52);
            
            // Foglia Modulo HR -> HR_GestioneSanitaria
            AuthorizationsTreeNodeData hrGestSanitariaNode = CreateChildLabelNode(hrRootNode, "Gestione sanitaria", 53);
            // Foglia Modulo HR -> HR_GestioneSanitaria -> Accede
            CreateChildCheckedNode(hrGestSanitariaNode, "Accede", 54);

            // Foglia Modulo HR -> HR_GestioneSicurezza
            AuthorizationsTreeNodeData hrGestSicurezzaNode = CreateChildLabelNode(hrRootNode, "Gestione sicurezza", 55);
            // Foglia Modulo HR -> HR_GestioneSicurezza -> Accede
            CreateChildCheckedNode(hrGestSicurezzaNode, "Accede", 56);

            // Foglia Modulo HR -> HR_GestioneCorsi
            AuthorizationsTreeNodeData hrGestCorsiNode = CreateChildLabelNode(hrRootNode, "Gestione corsi", 57);
            // Foglia Modulo HR -> HR_GestioneCorsi -> Accede
            CreateChildCheckedNode(hrGestCorsiNode, "Accede", 58);

            // Foglia Modulo HR -> HR_GestioneEventi
            AuthorizationsTreeNodeData hrGestEventiNode = CreateChildLabelNode(hrRootNode, "Gestione eventi", 59);
            // Foglia Modulo HR -> HR_GestioneEventi -> Accede
            CreateChildCheckedNode(hrGestEventiNode, "Accede", 60);

            // Foglia Modulo HR -> HR_GestioneStrumenti
            AuthorizationsTreeNodeData hrGestStrumentiNode = CreateChildLabelNode(hrRootNode, "Gestione strumenti", 61);
            // Foglia Modulo HR -> HR_GestioneStrumenti -> Accede
            CreateChildCheckedNode(hrGestStrumentiNode, "Accede", 62);

            // Foglia Modulo HR -> HR_GestionePagamenti
            AuthorizationsTreeNodeData hrGestPaymentiNode = CreateChildLabelNode(hrRootNode, "Gestione pagamenti", 63);
            // Foglia Modulo HR -> HR_GestionePagamenti -> Accede
            CreateChildCheckedNode(hrGestPaymentiNode, "Accede", 64);

            // Foglia Modulo HR -> HR_Scadenzario
            AuthorizationsTreeNodeData hrGestScadenzarioNode = CreateChildLabelNode(hrRootNode, "Scadenzario", 65);
            // Foglia Modulo HR -> HR_Scadenzario -> Accede
            CreateChildCheckedNode(hrGestScadenzarioNode, "Accede", 66);
            
            // Foglia Modulo HR -> HR_AuditTrail
            AuthorizationsTreeNodeData hrGestAuditTrailNode = CreateChildLabelNode(hrRootNode, "Audit trail", 67);
            // Foglia Modulo HR -> HR_AuditTrail -> Accede
            CreateChildCheckedNode(hrGestAuditTrailNode, "Accede", 68);
        }

        // Returns the builder's own list, not a copy, so changes made by the caller are seen by
        // this instance.
        return _nodes;
    }
}
