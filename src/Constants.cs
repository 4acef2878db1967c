using System;
using CMCCommon;

namespace Whiteboard.Common
{
	/// <summary>
	/// Defines the common list of string constants used in the messaging protocol among
	/// the whiteboard clients and the whiteboard service.
	/// </summary>
	public class Constants
	{
		/// <summary>
		///	WB Data "header length" = Number of chars inside 'WBDAT' + length of 'WBDELIM'
		/// </summary>
		public static byte[] WBDAT = { (byte)'W', (byte)'B', (byte)'D', (byte)'A', (byte)'T' };

		/// <summary>
		///	Client Data "header length" = Number of chars inside 'CLDAT' + length of 'WBDELIM'
		/// </summary>
		public static byte[] CLDAT = { (byte)'C', (byte)'L', (byte)'D', (byte)'A', (byte)'T' };
        
		/// <summary>
		///	"Delimiter" following the data header
		/// </summary>
		public static byte[] WBDELIM = { (byte)'\0', (byte)'\0', (byte)'\0' };

		/// <summary>
		/// Brief delimiter between command and parameter list.  This is mainly used
		/// for compatibility with older versions of Whiteboard that used string
		/// commands instead of data streams.
		/// </summary>
		public const string CMD_CMDDELIM = "_|_";

		/// <summary>
		/// Empty value.
		/// </summary>
		public const string CMD_EMPTYVAL = "";
		
		/// <summary>
		/// Single character delimiter between all parts of a command
		/// </summary>
		public const char CMD_PARAMDELIM = '|';

		/// <summary>
		/// Brief delimiter between key and value in a command.  (e.g., _color=64:128:32)
		/// </summary>
		public const char CMD_CMDPARAMDELIM = '=';

		/// <summary>
		/// Message client sends to server when it wants to send its entire
		/// list of graphs to a new client that connects to the service.
		/// </summary>
		public const string MSG_CLIENT_SENDALL = "_|_SENDALL";
		
		/// <summary>
		/// String parameter containing a number that tells the service (and the receiving clients)
		/// what to expect next.
		/// </summary>
		public const string PARAM_OBJECTS_BYTESIZE = "BYTESIZE";
        
		/// <summary>
		/// Message the service sends to a client upon high level connection to the service,
		/// or when the service receives MSG_CLIENT_SENDALL from a receiving client.  The
		/// service will indicate how many graphs it has stored (usually 0) and wait until
		/// it has received that many graphs.
		/// </summary>
		public const string MSG_OBJECTS_AVAILABLE = "_|_OBJECTSAVAILABLE";

		/// <summary>
		/// Message that server sends to client when it has completely sent all graph objects to a client.
		/// </summary>
		public const string MSG_OBJECTS_UNAVAILABLE = "_|_OBJECTSUNAVAILABLE";
		
		/// <summary>
		/// Message the service sends back to the originally-sending client whenever it
		/// has tried to send all objects to any connected clients.  It also indicates
		/// the size of the graph list object.
		/// Clients will now send objects they recorded when they were waiting for the
		/// service to respond to their objects.
		/// </summary>
		public const string MSG_SENDALL_END = "_|_SENDALL_END";
		
		/// <summary>
		/// Message the service sends back to the originally-sending client immediately
		/// after it has received the client's sendall command and the service is about to
		/// send all objects to new clients.  Clients should not send any additional objects to 
		/// the service until they receive the MSG_SENDALL_END message.
		/// </summary>
		public const string MSG_SENDALL_START = "_|_SENDALL_START";

		/// <summary>
		/// Message the clients used to send to the service to indicate they have started sending
		/// graph data.
		/// </summary>
		public const string MSG_CLIENTSEND_START = "_|_CLIENTSEND_START";
		/// <summary>
		/// Message the clients used to send to the service to indicate they have completed sending
		/// graph data.
		/// </summary>
		public const string MSG_CLIENTSEND_END = "_|_CLIENTSEND_END";

        /// <summary>
        /// Only one allowed to send.
        /// </summary>
        public const string PROP_CLIENT_BLOCK_SEND = "_|_PROP_BLOCK_SEND";
        
        /// <summary>
        /// One or more clients are allowed to send.
        /// </summary>
        public const string PROP_CLIENT_ALLOW_SEND = "_|_PROP_ALLOW_SEND";

        /// <summary>
        /// Allow the user to interact with the receiver gui.
        /// </summary>
        public const string PROP_CLIENT_ENABLE_GUI = "_|_PROP_ENABLE_GUI";

        /// <summary>
        /// Do not allow the user to interact with the receiver gui.
        /// </summary>
        public const string PROP_CLIENT_DISABLE_GUI = "_|_PROP_DISABLE_GUI";

		/// <summary>
		/// The GraphList type name.  NOTE!!!  If the GraphList class is ever renamed, this constant
		/// must also be renamed!!  .NET serialization/deserialization uses the type name of the
		/// GraphList object in situ (no .net actual object type information is transmitted), so
		/// if the GraphList class is renamed, any already-serialized GraphList objects will not
		/// record that type information (and thus will not be recognized when they're deserialized)
		/// unless this constant is updated.
		/// </summary>
		public const string TYPENAME_GL = "GraphList";

		/// <summary>
		/// Whiteboard App Name
		/// </summary>
		public const string APPNAME_WHITEBOARD = "Whiteboard";

		/// <summary>
		/// Whiteboard GUI Thread Name
		/// </summary>
		public const string THREADNAME_GUIWB = "WhiteboardGUI_thread";

		/// <summary>
		/// Whiteboard Registry Path
		/// </summary>
		public static string REG_REGISTRYPATH
		{
			// This is a property rather than a constant because the root comes from a method call.
			// The call is made again on every read, so nothing is cached here.
			get
			{
				// The backslash is the registry path separator, so the result names a Whiteboard
				// subkey beneath the shared components root. APPNAME_WHITEBOARD feeds this path,
				// so renaming it moves where these settings live.
				return CMCCommonDefs.GetSharedComponentsRegistryRoot() + "\\" + Constants.APPNAME_WHITEBOARD;
			}
		}
		// Below are the fields of the server (and possibly classroom)
		// configuration of whiteboard

		/// <summary>
		/// Registry key name for Whiteboard Service Address
		/// </summary>
		public const string REG_SERVERADDRESS="ServerAddress";
		/// <summary>
		/// Registry key name for Whiteboard Service Auto-Connect setting
		/// </summary>
		public const string REG_AUTOCONNECT="ServiceAutoConnect";
		/// <summary>
		/// Registry key name for Whiteboard Service Show Activity setting
		/// </summary>
		public const string REG_SHOWACTIVITY="ServiceShowActivity";
		/// <summary>
		/// Registry key name for Whiteboard Service Send Wait Time setting
		/// </summary>
		public const string REG_SESSENDWAITTIME = "SessionSendWaitTime";
		/// <summary>
		/// Registry key name for Whiteboard Service Single User Send Count setting
		/// </summary>
		public const string REG_SINGLEUSERSENDCOUNT = "SingleUserSendCount";
        /// <summary>
        /// Registry key name for splitting a message in Whiteboard 
        /// </summary>
        public const string REG_DATASPLITSIZE = "DataSplitSize";

        /// <summary>
		/// Default Host Name
		/// </summary>
		public const string DEFAULT_HOST="localhost";
		/// <summary>
		/// Default Server Name Whiteboard service postfix
		/// </summary>
		public const string DEFAULT_POSTFIX="whiteboardservice";
		/// <summary>
		/// Default Classroom Name
		/// </summary>
		public const string DEFAULT_CLASSROOM="Classroom1";
		/// <summary>
		/// Default Service Auto-Connect setting
		/// </summary>
		public const int DEFAULT_AUTOCONN=1;
		/// <summary>
		/// Default Service Show Activity setting
		/// </summary>
		public const int DEFAULT_SHOWACTIVITY=0;
		/// <summary>
		/// Default Service Show Service Debug Form
		/// </summary>
		public const int DEFAULT_SHOWDEBUGSRVFORM = 1;
		/// <summary>
		/// Default Service Send Wait Time setting
		/// </summary>
		public const int DEFAULT_SESSIONSENDWAIT_TIME=5000;
		/// <summary>
		/// Default Service Single User Send Count setting
		/// </summary>
		public const int DEFAULT_SINGLEUSERSENDCOUNT=1;

		//location and size config
		/// <summary>
		/// Registry key name for location setting
		/// </summary>
		public const string REG_LOCATION="Location";
		/// <summary>
		/// Registry key name for size setting
		/// </summary>
		public const string REG_SIZE="Size";
		/// <summary>
		/// Registry key name for show service debug form setting
		/// </summary>
		public const string REG_SHOWDEBUGSRVFORM="ShowDebugSrvForm";
		/// <summary>
		/// List delimiter for registry values
		/// </summary>
		public const char REG_INTDELIM=',';
		/// <summary>
		/// Registry key name for flags setting
		/// </summary>
		public const string REG_FLAGS="flags";
		/// <summary>
		/// Registry key name for show command setting
		/// </summary>
		public const string REG_SHOWCMD="showCmd";
		/// <summary>
		/// Registry key name for minimum position setting
		/// </summary>
		public const string REG_MinPositionX="minX";
		/// <summary>
		/// Registry key name for minimum position setting
		/// </summary>
		public const string REG_MinPositionY="minY";
		/// <summary>
		/// Registry key name for maximum position setting
		/// </summary>
		public const string REG_MaxPositionX="maxX";
		/// <summary>
		/// Registry key name for maximum position setting
		/// </summary>
		public const string REG_MaxPositionY="maxY";
		/// <summary>
		/// Registry key name for normal position setting
		/// </summary>
		public const string REG_NormalPositionLEFT="normLeft";
		/// <summary>
		/// Registry key name for normal position setting
		/// </summary>
		public const string REG_NormalPositionRIGHT="normRight";
		/// <summary>
		/// Registry key name for normal position setting
		/// </summary>
		public const string REG_NormalPositionTOP="normTop";
		/// <summary>
		/// Registry key name for normal position setting
		/// </summary>
		public const string REG_NormalPositionBOTTOM="normBottom";

		/// <summary>
		/// Default location
		/// </summary>
		public const string DEFAULT_LOCATION="250,150";
		/// <summary>
		/// Default size
		/// </summary>
		public const string DEFAULT_SIZE="700,500";
		/// <summary>
		/// Default Whiteboard service data message split byte size
		/// </summary>
		public const int DEFAULT_DATASPLITSIZE = 1000;
		/// <summary>
		/// Default flags
		/// </summary>
		public const int DEFAULT_FLAGS=0;
		/// <summary>
		/// Default show cmd
		/// </summary>
		public const int DEFAULT_SHOWCMD=1;
		/// <summary>
		/// Default minimum position value x
		/// </summary>
		public const int DEFAULT_MinPositionX=0;
		/// <summary>
		/// Default minimum position value y
		/// </summary>
		public const int DEFAULT_MinPositionY=0;
		/// <summary>
		/// Default maximum position value x
		/// </summary>
		public const int DEFAULT_MaxPositionX=0;
		/// <summary>
		/// Default maximum position value y
		/// </summary>
		public const int DEFAULT_MaxPositionY=0;
		/// <summary>
		/// Default normal position value x
		/// </summary>
		public const int DEFAULT_NormalPositionLEFT=180;
		/// <summary>
		/// Default normal position value x + width
		/// </summary>
		public const int DEFAULT_NormalPositionRIGHT=1106;
		/// <summary>
		/// Default normal position value y
		/// </summary>
		public const int DEFAULT_NormalPositionTOP=44;
		/// <summary>
		/// Default normal position value y + height
		/// </summary>
		public const int DEFAULT_NormalPositionBOTTOM=725;
        /// <summary>
        /// Default service port
        /// </summary>
		public const int DEFAULT_SERVICE_PORT=2143;
        /// <summary>
        /// Whiteboard service command to show a debug UI component
        /// </summary>
		public const string WB_SERVICE_CMD_SHOW_UI="ShowWBServDebugUI";
        /// <summary>
        /// Registry key name for service port
        /// </summary>
		public const string REG_SERVICE_PORT="ServicePort";

		/// <summary>
		/// Private so the class is never instantiated; every member is static or const. The const
		/// strings and numbers are copied into each assembly that uses them at compile time, so a
		/// changed message string, registry name or default only reaches callers that are rebuilt.
		/// Clients and service must be built with the same message strings to understand each
		/// other. The WBDAT, CLDAT and WBDELIM arrays are static fields instead and are read at run
		/// time. Utility.GetHeaderLength adds a header to the delimiter, giving 5 + 3 = 8 bytes for
		/// either WBDAT or CLDAT. ParseUpcomingByteSize reads the number after the first
		/// CMD_CMDPARAMDELIM of a message, so a size must follow '=' with nothing after the digits.
		/// The default normal position spans 1106 - 180 = 926 wide and 725 - 44 = 681 high.
		/// DEFAULT_LOCATION and DEFAULT_SIZE hold two numbers joined by the REG_INTDELIM comma.
		/// </summary>
		private Constants()
		{
		}
	}
}
