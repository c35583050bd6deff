using System.Net.Sockets;

namespace Stockman.ZSocket {
	#region delegates

/// <summary>optional callback procedure to be notified about the byte count (OPTIONAL)</summary>
public delegate void ClienteBytes( Cliente zCLI, int iTOT, int iPOS );

/// <summary>callback procedure to be notified in case that the connection was established</summary>
public delegate void ClienteConectado( Cliente zCLI, bool bOK );

/// <summary>callback to be notified in case that an error has occured on this connection</summary>
public delegate void ClienteError( Cliente zCLI, string sCOD, string sTXT );

/// <summary>callback procedure to be informed about an incoming message</summary>
public delegate void ClienteMensaje( Cliente zCLI, Mensaje zMSG );

	#endregion
	#region structs & enums

/// <summary>status of the connection</summary>
public enum SCK_EST { OKI, KAO, DEL };

/// <summary>a TCP or UDP connection</summary>
public enum SCK_TIP { TCP, UDP };

	#endregion
}
