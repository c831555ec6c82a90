// Stand-in for Mirror (not Mirror itself): the seats' connections and the host's server, all in
// one process.
using System.Collections.Generic;
using UnityEngine;

namespace Mirror
{
    public class NetworkConnection
    {
        public NetworkIdentity identity;
    }

    public static class NetworkClient
    {
        // The seat whose mouse and keys are in use now.
        public static NetworkConnection connection;
    }

    public static class NetworkServer
    {
        public static List<NetworkIdentity> spawned = new List<NetworkIdentity>();

        // Spawns on the host, whose client starts the object at once.
        public static void Spawn(GameObject obj, NetworkConnection ownerConnection = null)
        {
            NetworkIdentity identity = obj.GetComponent<NetworkIdentity>();
            identity.connectionToClient = ownerConnection;
            spawned.Add(identity);
            foreach (NetworkBehaviour behaviour in obj.GetComponents<NetworkBehaviour>())
            {
                behaviour.OnStartClient();
            }
        }

        // The host's stop: its client stops, then its server.
        public static void Shutdown()
        {
            List<NetworkBehaviour> behaviours = new List<NetworkBehaviour>();
            foreach (NetworkIdentity identity in spawned)
            {
                if (identity)
                {
                    behaviours.AddRange(identity.gameObject.GetComponents<NetworkBehaviour>());
                }
            }
            foreach (NetworkBehaviour behaviour in behaviours)
            {
                behaviour.OnStopClient();
            }
            foreach (NetworkBehaviour behaviour in behaviours)
            {
                behaviour.OnStopServer();
            }
            spawned.Clear();
        }
    }
}
