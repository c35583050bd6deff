using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Stockman.ZSocket
{
	/// <summary>
	/// Declares no members.
	/// </summary>
	public class Eventos
	{
		public Eventos() 
		{
		}
	}
	/// <summary>
	/// Clase cliente de Sockets asíncronos.
	/// </summary>
	public class Cliente
	{
		#region CONSTANTES

		/// <summary>
		/// Frame layout: an 8-byte header of two Int32 in BitConverter byte order, then the text at
		/// one byte per char, then the file bytes.
		/// </summary>
		const int         LEN_CAB  = 8;         // Longitud Cabecera: 2 * 4 = 8
		const int         POS_TXT  = 0;         // Posición Tamaño Texto
		const int         POS_FIC  = 4;         // Posición del Tamaño Fichero
        #endregion

        #region DELEGADOS

		public delegate void ClienteConectado(Cliente CLI, bool bConectado);
        public event ClienteConectado OnCliConectado;

		public delegate void ClienteMensaje(Cliente CLI, Mensaje zMSG);
		public event ClienteMensaje OnCliMensaje;

		public delegate void ClienteError(Cliente CLI, string sCOD, string sTXT);
		public event ClienteError OnCliError;
	
		public delegate void ClienteBytes(Cliente CLI, int iTOT, int iPOS);
		public event ClienteBytes OnCliBytes;

        #endregion
        #region VARIABLES

		private string sSES = "";
		private string sUSU = "";
		private string sGRU = "";
		private string sEMP = "";
		private string sSYS = "";
		private string sCLA = "";
		private string sORD = "";
		private string sCNX = "";
		private string sPRG = "";
		private string sVER = "";
		private string sTIP = "";
		private object oOBJ = null;
		private bool   bVAL = false;
		private bool   bCNX = false;
		/// <summary>
		/// Each timer tick steps the state OKI → KAO → DEL, and every send or receive sets it back
		/// to OKI. Desconectar leaves it at DEL.
		/// </summary>
		private SCK_EST eEST = SCK_EST.OKI; 
		private SCK_TIP eSCK = SCK_TIP.TCP;
		private System.Windows.Forms.Timer TimOKI;

		/// <summary>
		/// The buffer size also caps the first allocation for incoming text and file arrays.
		/// </summary>
		private byte[] BtBUF    = new byte[8192];    // Buffer de recepción.
		private Socket SckCB    = null;              // Socket interno conectado
		/// <summary>
		/// These counters persist across receive callbacks. A frame may span several reads, and one
		/// read may hold the end of one frame and the start of the next.
		/// </summary>
		private int iCAB        = 0;					// Contador caracter cabecera
		private int iTXT        = 0;					// Contador personaje texto
		private int iFIC        = 0;					// Contador bytes fichero
		private int lTXT        = 0;					// Longitud del mensaje
		private int lFIC        = 0;                 // Longitud del fichero
		private int lBYT        = 0;                 // Longitud Buffer Bytes
		private byte[] BtCAB    = new byte[LEN_CAB]; // Buffer cabecera mensaje
        private Mensaje zMSG    = null;              // Objeto mensaje
	
        #endregion

		#region CONSTRUCTORES

		/// <summary>
		/// Contrutor 1: De Socket Cliente abajo/arriba Tcp/Udp
		/// </summary>
		/// <param name="eSCK">SCK_TIP.TCP ó SCK_TIP.UDP</param>
		public Cliente(SCK_TIP eSCK) 
		{
			this.eSCK = eSCK;
		}

		/// <summary>
		/// Constructor 2: De Socket Servidor arriba/abajo Tcp/Udp
		/// </summary>
		/// <param name="SckCB">Objeto Socket</param>
		public Cliente(Socket SckCB) 
		{
			this.SckCB = SckCB;
		}

		/// <summary>
		/// Constructor 3: Sin parámetros. 
		/// </summary>
		public Cliente() 
		{
			// Only this constructor creates the keep-alive timer. A Forms timer ticks only on a
			// thread that pumps messages.
			TimOKI            =new Timer();
			TimOKI.Interval   =3333;
			TimOKI.Tick       +=new System.EventHandler(this.TimOKI_Tick);
			TimOKI.Enabled    =true;
		}

        #endregion

		/// <summary>
		/// Drops any partial frame, starts a fresh Mensaje and reports progress as 0 of 100.
		/// </summary>
		private void IniciarPaquete() 
		{
			iCAB = 0;
			iTXT = 0;
			iFIC = 0;
			lTXT = 0;
			lFIC = 0;
			lBYT = 0;
			zMSG = new Mensaje();
			Event_CliBytes(100,0);
		}

		#region PROPIEDADES

		public bool Conectado 
		{
			get { return bCNX; }
		}

		/// <summary>
		/// Propiedad Validado. Conexión Validada por Cliente.
		/// </summary>
		public bool Validado 
		{
			set { bVAL = value; }
			get	{ return bVAL;  }
		}

		/// <summary>
		/// Propiedad Estado: OKI->Básico DEL->Para Destruir
		/// </summary>
		public SCK_EST Estado 
		{
			get	         { return eEST; }
			set          { eEST = value; }
		}

		/// <summary>
		/// Propiedad Sesión: Número de sesión en el Servidor.
		/// </summary>
		public string Sesion 
		{
			set { sSES = value;}
			get { return sSES;}
		}

		/// <summary>
		/// Propiedad Usuario: Código de usuario en conexión.
		/// </summary>
		public string Usuario 
		{
			set { sUSU = value;}
			get { return sUSU;}
		}

		/// <summary>
		/// Propiedad Group: Código de Grupo de usuario en conexión.
		/// </summary>
		public string Grupo 
		{
			set { sGRU = value;}
			get { return sGRU;}
		}
		/// <summary>
		/// Propiedad Empresa: Empresa en conexión.
		/// </summary>
		public string Empresa 
		{
			set { sEMP = value;}
			get { return sEMP;}
		}

		/// <summary>
		/// Propiedad Sistema: Nombre sistema en conexión.
		/// </summary>
		public string Sistema 
		{
			set { sSYS = value;}
			get { return sSYS;}
		}

		/// <summary>
		/// Propiedad Clave: Clave del sistema en conexión.
		/// </summary>
		public string Clave 
		{
			set { sCLA = value;}
			get { return sCLA;}
		}

		/// <summary>
		/// Propiedad Ordenador: Nombre del ordenador en red.
		/// </summary>
		public string Ordenador 
		{
			set { sORD = value;}
			get { return sORD;}
		}

		/// <summary>
		/// Propiedad Conexión: Admón. ó Usuario logado en Servidor.
		/// </summary>
		public string Conexion 
		{
			set { sCNX = value;}
			get { return sCNX;}
		}

		/// <summary>
		/// Propiedad Programa: Programa/Módulo que se está ejecutando.
		/// </summary>
		public string Programa 
		{
			set { sPRG = value;}
			get { return sPRG;}
		}

		/// <summary>
		/// Propiedad Versión: Versión del Programa/Módulo.
		/// </summary>
		public string Version 
		{
			set { sVER = value;}
			get { return sVER;}
		}

		/// <summary>
		/// Propiedad Tipo: Tipo de Cliente.
		/// </summary>
		public string Tipo 
		{
			set { sTIP = value;}
			get { return sTIP;}
		}

		/// <summary>
		/// Propiedad Objeto: Puntero a objeto utilitario Cliente.
		/// </summary>
		public object Objeto  
		{
			set { oOBJ = value;}
			get { return oOBJ;}
		}

		/// <summary>
		/// Propiedad IPPrivada: IPEndPoint del socket privado.
		/// </summary>
		public string IPPrivada
		{
			get 
			{ 
				if (SckCB != null) 
					return SckCB.LocalEndPoint.ToString();
				else 
					return "";
			}
		}
		/// <summary>
		/// Propiedad IPPublica: IPEndPoint del socket público.
		/// </summary>
		public string IPPublica
		{
			get 
			{ 
				if (SckCB != null) 
					return SckCB.RemoteEndPoint.ToString();
				else
					return "";
			}
		}

        #endregion

        #region EVENTOS

        /// <summary>
		/// Evento de conexión con el servidor.
		/// </summary>
		protected void Event_CliConectado(bool bOK)
		{
			// Set before the event is raised, so handlers that read Conectado see the new value.
			bCNX = bOK;
			if (OnCliConectado!=null)
				OnCliConectado(this,bOK);
		}

		/// <summary>
		/// Evento que devuelve el mensaje completo.
		/// </summary>
		/// <param name="zMSG">Objeto clase Mensaje: zMSG.Texto ("" string), zMSG.Fichero (null byte[])</param>
		protected void Event_CliMensaje(Mensaje zMSG) 
		{
			// A message whose Texto is "@" is the keep-alive probe and is not passed to handlers.
			if (OnCliMensaje!=null && zMSG.Texto!="@")
				OnCliMensaje(this,zMSG);
		}

		/// <summary>
		/// Evento que devuelve el proceso de recepción del mensaje.
		/// </summary>
		/// <param name="iTOT">Total mensaje.</param>
		/// <param name="iPOS">Posición actual.</param>
		protected void Event_CliBytes(int iTOT, int iPOS) 
		{
			// A total of 0 raises nothing. The total is raised to match the position, so iPOS
			// never exceeds the reported total.
			if (OnCliBytes!=null && iTOT!=0) 
			{
				if (iPOS>iTOT) 
					iTOT=iPOS;
				OnCliBytes (this, iTOT, iPOS);
			}
		}
		/// <summary>
		/// Evento de error.
		/// </summary>
		/// <param name="sCOD">Código del error.</param>
		/// <param name="sTXT">Texto descriptivo del error.</param>
		protected void Event_CliError(string sCOD, string sTXT)
		{
			if (OnCliError!=null)
				OnCliError (this,sCOD,sTXT);
		}

        #endregion

        /// <summary>
		/// Destructor
		/// </summary>
		~Cliente() 
		{
			// If a socket is still held, this raises OnCliConectado(false) on the finalizer
			// thread.
			Desconectar();
		}

        #region PUBLICOS
        /// <summary>
        /// Método público para conectar con un servidor de sockets.
        /// </summary>
        /// <param name="sSerIP">Servidor IP: Nombre ó IP del servidor de sockets (tabla hosts).</param>
        /// <param name="iPort">Puerto del Servidor.</param>
        public void Conectar(string sSerIP, int iPort)
        {
           IPEndPoint epCB = null;
           try
           {
              // A dotted address whose first part is numeric is parsed directly. Anything else,
              // including a failed parse, goes to DNS, which uses the last listed address.
              int x = int.Parse(sSerIP.Split('.')[0]);
              epCB = new IPEndPoint(IPAddress.Parse(sSerIP), iPort);
           }
           catch
           {
              IPHostEntry ipHE = Dns.GetHostEntry(sSerIP);
              int iPOS = ipHE.AddressList.Length - 1;
              epCB = new IPEndPoint(ipHE.AddressList[iPOS], iPort);
           }
           Conectar(epCB);
        }

        /// <summary>
		/// Método público para conectar con un servidor de sockets.
		/// </summary>
		/// <param name="EndIP">Punto de conexión del servidor de sockets.</param>
		public void Conectar(IPEndPoint EndIP)
		{
			bVAL=false;
			if (SckCB != null) Desconectar();
			try 
			{
				// Resets parsing so that bytes left from a previous connection are not joined to
				// new frames.
				IniciarPaquete();
				switch (eSCK) 
				{
					case SCK_TIP.UDP: SckCB = new Socket (AddressFamily.InterNetwork,
						   SocketType.Dgram,
						   ProtocolType.Udp
						   );
						break;

					default: SckCB = new Socket (AddressFamily.InterNetwork,
						   SocketType.Stream,
						   ProtocolType.Tcp
						   );
						break;
				}
				// Completes in Conectar_CallBack, which is the only place this overload raises
				// OnCliConectado(true).
				SckCB.BeginConnect(EndIP,new AsyncCallback (Conectar_CallBack), null);
			}
			catch 
			{
				Desconectar();
			}
		}

		/// <summary>
		/// Método público para transferir el control del Socket abierto en el Servidor al cliente.
		/// </summary>
		/// <param name="SckCB">Objeto Socket gestionado: (Accept() ó Sender()).</param>
		/// <param name="sSES">Número de sesión en el Servidor.</param>
		public void Conectar(Socket SckCB, string sSES)
		{
			try 
			{
				IniciarPaquete();
				bVAL=false;
				// Adopts a socket accepted by a server. The receive loop starts before
				// OnCliConectado(true) is raised.
				this.SckCB = SckCB;
				this.sSES  = sSES;
				SckCB.BeginReceive(BtBUF,0,BtBUF.Length,SocketFlags.None, new AsyncCallback(Recibir_CallBack), null);
				Event_CliConectado(true);
				eEST = SCK_EST.OKI;
			}
			catch 
			{
				Desconectar();
			}
		}

		/// <summary>
		/// Método público de desconexión del servidor.
		/// </summary>
		public void Desconectar() 
		{
			try
			{
				// Can be called repeatedly. Only a call that still holds a socket clears it, sets
				// DEL and raises OnCliConectado(false), and Shutdown or Close errors are ignored.
				if (SckCB != null) 
				{
					SckCB.Shutdown(SocketShutdown.Both);
					SckCB.Close();
				}
			} 
			catch { }
			finally 
			{
				if (SckCB != null) 
				{
					SckCB=null;
					eEST = SCK_EST.DEL;
					Event_CliConectado(false);
				}
			}
		}

		/// <summary>
		/// Evento temporizado que controla el KeepAlive con la conexión. Petición OKI.
		/// </summary>
		private void TimOKI_Tick(object sender, EventArgs e)
		{
			if (SckCB!=null) 
			{
				// Two quiet ticks lead to sending "@". That Enviar call itself sets the state back
				// to OKI, and a failed send disconnects.
				switch (eEST) 
				{
					case SCK_EST.OKI: 
						eEST = SCK_EST.KAO;
						break;

					case SCK_EST.KAO: 
						eEST = SCK_EST.DEL;
						Enviar("@");
						break;
	
					case SCK_EST.DEL:
						Desconectar();
						break;
				}
			}
		}

		
		/// <summary>
		/// Método público para transferir un mensaje de texto al servidor.
		/// </summary>
		/// <param name="sbTXT">Texto a transmitir: clase StringBuilder.</param>
		public void Enviar(System.Text.StringBuilder sbTXT)
		{
			Enviar(sbTXT.ToString());
		}
		/// <summary>
		/// Método público para transferir un mensaje de texto al servidor.
		/// </summary>
		/// <param name="sTXT">Texto a transmitir: string.</param>
		public void Enviar(string sTXT)
		{
			Enviar(sTXT, null);
		}
		/// <summary>
		/// Método público para transferir un mensaje de texto y un fichero al servidor.
		/// </summary>
		/// <param name="sbTXT">Texto a transmitir: clase StringBuilder.</param>
		/// <param name="BtFIC">Fichero a transmitir: array de bytes.</param>
		public void Enviar(System.Text.StringBuilder sbTXT, byte[] BtFIC)
		{
			Enviar(sbTXT.ToString(),BtFIC);
		}
		/// <summary>
		/// Método público para transferir un mensaje de texto y un fichero al servidor.
		/// </summary>
		/// <param name="sTXT">Texto a transmitir: string.</param>
		/// <param name="BtFIC">Fichero a transmitir: array de bytes.</param>
		public void Enviar(string sTXT, byte[] BtFIC)
		{
			// Empty text sends nothing, even when a file is given.
			if (sTXT!="")
			{
				byte[] BtPQT = Inflate(sTXT, BtFIC);
				if (BtPQT!=null) 
				{
					Enviar(BtPQT);
				}
			}
		}
		/// <summary>
		/// Método público para transferir un paquete en bytes al destinatario.
		/// </summary>
		/// <param name="BtPQT">Paquete en bytes.</param>
		public void Enviar(byte[] BtPQT)
		{
			try
			{
				// Without a socket, the NullReferenceException path calls Desconectar, which then
				// raises nothing.
				SckCB.BeginSend(BtPQT ,0 ,BtPQT.Length ,SocketFlags.None ,new AsyncCallback (Enviar_CallBack) ,null);
				// Issuing a send counts as activity for the keep-alive timer even before the send
				// completes.
				eEST = SCK_EST.OKI;
			} 
			catch	 
			{
				Desconectar();
			}
		}

        #endregion

        #region PRIVADOS
        /// <summary>
        /// CallBack de conexión a servidor.
        /// </summary>
        /// <param name="IarCB">Datos del evento</param>
        private void Conectar_CallBack(IAsyncResult IarCB)
        {
            try
            {
                // Socket callbacks run on a pool thread, so connection, byte and message events
                // raised here and in Recibir_CallBack reach handlers off the UI thread.
                SckCB.EndConnect(IarCB);
                Event_CliConectado(true);
                SckCB.BeginReceive(BtBUF, 0, BtBUF.Length, SocketFlags.None, new AsyncCallback(Recibir_CallBack), null);
                eEST = SCK_EST.OKI;
            }
            catch
            {
                Desconectar();
            }
        }

        /// <summary>
		/// CallBack de transmisión de datos.
		/// </summary>
		/// <param name="IarCB">Datos del evento</param>
		private void Enviar_CallBack(IAsyncResult IarCB)
		{
			try
			{
                SckCB.EndSend(IarCB);
				eEST = SCK_EST.OKI;
			}
			catch
			{
				Desconectar();
			}
		}

		/// <summary>
		/// CallBack de Recepción.
		/// </summary>
		/// <param name="IarCB">Datos del evento</param>
		private void Recibir_CallBack(IAsyncResult IarCB)
		{
			try 
			{
				eEST = SCK_EST.OKI;
				// Zero bytes means the peer closed the connection.
				int iLON = SckCB.EndReceive(IarCB);
				if (iLON > 0) 
				{
					lBYT += iLON;
					// Until the current frame's header is complete, lTXT and lFIC are 0 and the
					// reported total is 8.
					Event_CliBytes(LEN_CAB + lTXT + lFIC, lBYT);
					// Parsed before the next BeginReceive, which reuses BtBUF.
					Deflate(BtBUF,iLON);
					SckCB.BeginReceive(BtBUF, 0, BtBUF.Length, SocketFlags.None, new AsyncCallback(Recibir_CallBack), null);
				} 
				else 
				{
					Desconectar();
				}
			} 
			catch 
			{
				Desconectar();
			}
		}

		/// <summary>
		/// Método privado de empaquetado de bytes.
		/// </summary>
		/// <param name="sTXT">Cadena a pasar a bytes.</param>
		/// <param name="BtFIC">Array de bytes del fichero.</param>
		/// <returns>Proquete de bytes.</returns>
		private byte[] Inflate(string sTXT, byte[] BtFIC)
		{
            // The text length is the char count, and each char becomes one byte, so the header
            // matches the bytes sent. Chars above 255 become '%'. For example, "AB" with no file
            // packs to 10 bytes.
            byte[] BtPAQ = null;
			try 
			{
				// Secuencia=[TagTXT][TagFIC][Texto][Fichero]
				byte[] BtTXT = System.BitConverter.GetBytes(sTXT.Length);				
				byte[] BtFIC_t;
				if (BtFIC == null) 
				{
					BtFIC_t = System.BitConverter.GetBytes(0);
					BtPAQ = new byte[LEN_CAB + sTXT.Length];
				} 
				else 
				{
					BtFIC_t = System.BitConverter.GetBytes(BtFIC.Length);
					BtPAQ = new byte[LEN_CAB + sTXT.Length + BtFIC.Length];
				}

                int iPAQ = 0;
            
				foreach (byte ByT in BtTXT)
					BtPAQ[iPAQ++] = ByT;
				foreach (byte ByT in BtFIC_t)
					BtPAQ[iPAQ++] = ByT;

				for (int iTXT = 0; iTXT < sTXT.Length; iTXT++) 
				{
					try 
					{
						BtPAQ[iPAQ] = System.Convert.ToByte(sTXT[iTXT]);
					} 
					catch 
					{
						BtPAQ[iPAQ] = System.Convert.ToByte('%');
					}
					iPAQ ++;
				}
				if (BtFIC != null) 
				{
					foreach (byte ByT in BtFIC)
						BtPAQ[iPAQ++] = ByT;
				}
			} 
			catch (System.Exception e) 
			{
				Event_CliError("CL04", e.Message);
				Desconectar();
			}
            return BtPAQ;
		}

        /// <summary>
		/// Método privado de desempaquetado de bytes.
		/// </summary>
		/// <param name="BtMSG">Array de bytes del mensaje.</param>
		/// <param name="iLEN">Bloque de bytes recibido.</param>
		private void Deflate(byte[] BtMSG, int iLEN)
		{
			try 
			{
				// One call may finish a frame and start the next, so the outer loop runs until all
				// iLEN bytes are consumed.
				int iPAQ = 0;
				while (iPAQ < iLEN) 
				{
					while (iCAB < LEN_CAB && iPAQ < iLEN) 
					{
						BtCAB[iCAB++] = BtMSG[iPAQ++];
						if (iCAB == LEN_CAB) 
						{
							lTXT = System.BitConverter.ToInt32(BtCAB,POS_TXT);
							lFIC = System.BitConverter.ToInt32(BtCAB,POS_FIC);
							if (lTXT > 0) 
							{
								// Arrays start at most BtBUF.Length (8192) long and grow as data
								// arrives, so a large header length is not allocated up front:
								// 20000 grows 8192 → 16384 → 20000.
								zMSG.CharArray = new char[Math.Min(lTXT, BtBUF.Length)];
							}
							if (lFIC > 0) 
							{
								zMSG.Fichero = new byte[Math.Min(lFIC, BtBUF.Length)];
							}
							Event_CliBytes(LEN_CAB + lTXT + lFIC, lBYT);
						}
					}
					if (lTXT > 0) 
					{
						while (iTXT < lTXT && iPAQ < iLEN) 
						{
							if (iTXT == zMSG.CharArray.Length)
								zMSG.CharArray = Ampliar(zMSG.CharArray, lTXT);
							// Converting each byte to a char reverses the one-byte-per-char
							// packing in Inflate.
							zMSG.CharArray[iTXT++] = System.Convert.ToChar(BtMSG[iPAQ++]);
						}
					}
					if (lFIC > 0) 
					{
						while (iFIC < lFIC && iPAQ < iLEN) 
						{
							if (iFIC == zMSG.Fichero.Length)
								zMSG.Fichero = Ampliar(zMSG.Fichero, lFIC);
							zMSG.Fichero[iFIC++] = BtMSG[iPAQ++];
						}
					}
					// Raised only when there is text and the header, text and file counts are all
					// complete.
					if (lTXT > 0 && iCAB == LEN_CAB && iTXT == lTXT && iFIC == lFIC) 
					{
						Event_CliMensaje(zMSG);
						IniciarPaquete();
					}
					// A header without text or with a negative file length holds no message.
					else if (iCAB == LEN_CAB && (lTXT <= 0 || lFIC < 0))
					{
						IniciarPaquete();
					}
				}
			} 
			catch 
			{
				// Any parsing error drops the current frame and the rest of this buffer.
				IniciarPaquete();
			}
		}

		/// <summary>
		/// Amplía el array a medida que llegan los datos, hasta la longitud indicada.
		/// </summary>
		private static T[] Ampliar<T>(T[] ArORG, int iMAX)
		{
			// Doubles the size but never past iMAX. An empty array or an overflowed doubling jumps
			// straight to iMAX.
			int iNEW = ArORG.Length * 2;
			if (iNEW > iMAX || iNEW <= 0) iNEW = iMAX;
			T[] ArNEW = new T[iNEW];
			Array.Copy(ArORG, ArNEW, ArORG.Length);
			return ArNEW;
		}
        #endregion
    }
}
