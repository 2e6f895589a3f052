// Stand-in for the Mirror networking library, not Mirror's code: only what the game's scripts and
// the console host call. One process is one peer and no traffic is carried: a command or an RPC
// runs at once in this process, as on a host, and the other player's commands arrive through
// NetworkServer.ReceiveCommand.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace Mirror
{
    public class NetworkBehaviour : MonoBehaviour
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute
    {
        public bool ignoreAuthority { get; set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ClientRpcAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ServerAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SyncVarAttribute : Attribute
    {
        public string hook { get; set; }
    }

    public class SyncList<T> : List<T>
    {
    }

    public static class NetworkServer
    {
        /// <summary>True while this process hosts the match.</summary>
        public static bool active { get; set; }

        /// <summary>The object is already in this scene, and there is no other peer to send it to.</summary>
        public static void Spawn(GameObject obj, GameObject ownerPlayer = null)
        {
        }

        /// <summary>
        /// Stand-in only: a command that the other player sends arrives. Runs the method marked
        /// [Command] of that name on a component of the named object, with the arguments converted
        /// to its parameters; any other method is refused.
        /// </summary>
        public static void ReceiveCommand(string objectName, string methodName, params string[] args)
        {
            GameObject target = GameObject.Find(objectName);
            if (target == null)
            {
                throw new ArgumentException("no object " + objectName);
            }
            foreach (NetworkBehaviour behaviour in target.GetComponents<NetworkBehaviour>())
            {
                foreach (MethodInfo method in behaviour.GetType().GetMethods())
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.Name != methodName || parameters.Length != args.Length || !method.IsDefined(typeof(CommandAttribute), true))
                    {
                        continue;
                    }
                    object[] values = new object[args.Length];
                    for (int i = 0; i < args.Length; i++)
                    {
                        values[i] = Convert.ChangeType(args[i], parameters[i].ParameterType, CultureInfo.InvariantCulture);
                    }
                    try
                    {
                        method.Invoke(behaviour, values);
                    }
                    catch (TargetInvocationException exception)
                    {
                        throw exception.InnerException;
                    }
                    return;
                }
            }
            throw new InvalidOperationException(methodName + " with " + args.Length + " arguments is not a command of " + objectName);
        }
    }

    /// <summary>
    /// In its first frame it adds this host's player: a copy of playerPrefab under the prefab's name.
    /// </summary>
    public class NetworkRoomManager : MonoBehaviour
    {
        /// <summary>The number of players added on this host.</summary>
        public int clientIndex;
        public GameObject playerPrefab;

        void Update()
        {
            if (clientIndex == 0 && playerPrefab != null)
            {
                clientIndex = 1;
                Instantiate(playerPrefab).name = playerPrefab.name;
            }
        }
    }

    public class NetworkManagerHUD : MonoBehaviour
    {
        public bool showGUI = true;
    }
}
