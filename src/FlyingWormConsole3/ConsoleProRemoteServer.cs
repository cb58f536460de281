/*
 * A component that, when it wakes, only logs that its remote server is disabled, and never reads
 * its two fields.
 */
using UnityEngine;

namespace FlyingWormConsole3
{
public class ConsoleProRemoteServer:MonoBehaviour
{
	public bool useNATPunch;
	public int port=51000;
	
	public void Awake()
	{
		Debug.Log("Console Pro Remote Server is disabled in release mode, please use a Development build or define DEBUG to use it");
	}
}

}
