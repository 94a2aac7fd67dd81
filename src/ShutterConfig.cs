/*
 * Application settings kept in VelriNor.cfg. GetValues reads each property under a key equal to
 * its name. SetValues writes the same keys back, so a value round-trips only if both methods use
 * the same key string.
 */
using PWLib.Config;

namespace VelriNor
{
	class ShutterConfig : ConfigurationBase
	{
		public ShutterConfig() : base( "VelriNor.cfg" )
		{

		}

		public string ComPort
		{
			get;
			set;
		}

		public string AuxBusDirectComPort
		{
			get;
			set;
		}

		public bool LowLevelShowAdvancedControls
		{
			get;
			set;
		}

		public bool LowLevelConnectDirectlyToAuxBus
		{
			get;
			set;
		}

		public bool AllowExternalNetworkConnections
		{
			get;
			set;
		}

		protected override void GetValues()
		{
			// The second argument is the fallback: both ports default to COM1 and all three flags
			// to false.
			this.ComPort = Get( "ComPort", "COM1" );
			this.AuxBusDirectComPort = Get( "AuxBusDirectComPort", "COM1" );

			this.LowLevelShowAdvancedControls = Get( "LowLevelShowAdvancedControls", false );
			this.LowLevelConnectDirectlyToAuxBus = Get( "LowLevelConnectDirectlyToAuxBus", false );
			this.AllowExternalNetworkConnections = Get( "AllowExternalNetworkConnections", false );
		}

		protected override void SetValues()
		{
			Set( "ComPort", ComPort );
			Set( "AuxBusDirectComPort", AuxBusDirectComPort );

			Set( "LowLevelShowAdvancedControls", LowLevelShowAdvancedControls );
			Set( "LowLevelConnectDirectlyToAuxBus", LowLevelConnectDirectlyToAuxBus );
			Set( "AllowExternalNetworkConnections", AllowExternalNetworkConnections );
		}

		/// <summary>
		/// Empty, so the only defaults in this class are the fallbacks passed to Get.
		/// </summary>
		public override void LoadDefaultValues()
		{
		}
	}
}
