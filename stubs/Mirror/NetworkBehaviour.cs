// Stand-in for Mirror (not Mirror itself): every seat's client and the host share one process
// and one scene. No weaver runs: the attributes only mark, and a Command's or a ClientRpc's body
// runs where it is called, once, on the shared scene.
using UnityEngine;

namespace Mirror
{
    public class SyncVarAttribute : System.Attribute
    {
    }

    public class CommandAttribute : System.Attribute
    {
    }

    public class ClientRpcAttribute : System.Attribute
    {
    }

    public class NetworkIdentity : Component
    {
        public NetworkConnection connectionToClient;
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public NetworkConnection connectionToClient
        {
            get { return GetComponent<NetworkIdentity>().connectionToClient; }
        }

        // Every seat's client runs here, so each seat's own player object has authority.
        public bool hasAuthority
        {
            get { return connectionToClient != null; }
        }

        public bool isLocalPlayer
        {
            get { return hasAuthority && connectionToClient.identity == GetComponent<NetworkIdentity>(); }
        }

        public virtual void OnStartClient()
        {
        }

        public virtual void OnStopClient()
        {
        }

        public virtual void OnStopServer()
        {
        }
    }
}
