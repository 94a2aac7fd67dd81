/*
 * Runs a four-shutter open or close as a polled state machine that moves the shutters in two
 * pairs. Open and Close only choose the starting state, and nothing is sent to the hardware until
 * Step is called. Each Step sends commands to one pair, requests that pair's status, and moves on
 * once both shutters report the target state. Opening moves shutters 1 and 3 before 2 and 4, and
 * closing uses the reverse order. Stop halts all four at once and returns to Inactive.
 */
using PWLib.Hardware.Efa;

namespace VelriNor
{
	public class LowLevelShutterSequenceScript
	{
		ShutterController _shutter;
		/// <summary>
		/// Starts Inactive, so Step does nothing until Open or Close is called.
		/// </summary>
		ShutterSequnceState _state = ShutterSequnceState.Inactive;

		public LowLevelShutterSequenceScript( ShutterController shutter )
		{
			_shutter = shutter;
		}

		public void Open()
		{
			_state = ShutterSequnceState.BeginOpeningSet1;
		}

		public void Close()
		{
			_state = ShutterSequnceState.BeginClosingSet1;
		}

		public void Stop()
		{
			// Stops all four shutters whatever the current state, then makes Step idle.
			_shutter.MCStop( ShutterAddress.Shutter1 );
			_shutter.MCStop( ShutterAddress.Shutter2 );
			_shutter.MCStop( ShutterAddress.Shutter3 );
			_shutter.MCStop( ShutterAddress.Shutter4 );

			_state = ShutterSequnceState.Inactive;
		}

		public void Step()
		{
			// The checks are plain ifs, not else-ifs, so one Step can cascade: from
			// BeginOpeningSet1 it sends the open commands and then polls status in the same call.
			if( _state == ShutterSequnceState.BeginOpeningSet1 )
			{
				_shutter.MCOpen( ShutterAddress.Shutter1 );
				_shutter.MCOpen( ShutterAddress.Shutter3 );

				_state = ShutterSequnceState.WaitingForSet1ToOpen;
			}

			// wait for set1 to be open
			if( _state == ShutterSequnceState.WaitingForSet1ToOpen )
			{
				_shutter.MCGetStatus( ShutterAddress.Shutter1 );
				_shutter.MCGetStatus( ShutterAddress.Shutter3 );

				// Array indices are zero-based, so Shutter[0] and Shutter[2] are checked for
				// Shutter1 and Shutter3.
				if( ( _shutter.Shutter[0] == FlapperShutterState.Open ) && ( _shutter.Shutter[2] == FlapperShutterState.Open ) )
				{
					_state = ShutterSequnceState.BeginOpeningSet2;
				}
			}

			if( _state == ShutterSequnceState.BeginOpeningSet2 )
			{
				_shutter.MCOpen( ShutterAddress.Shutter2 );
				_shutter.MCOpen( ShutterAddress.Shutter4 );

				_state = ShutterSequnceState.WaitingForSet2ToOpen;
			}

			if( _state == ShutterSequnceState.WaitingForSet2ToOpen )
			{
				_shutter.MCGetStatus( ShutterAddress.Shutter2 );
				_shutter.MCGetStatus( ShutterAddress.Shutter4 );

				if( ( _shutter.Shutter[1] == FlapperShutterState.Open ) && ( _shutter.Shutter[3] == FlapperShutterState.Open ) )
				{
					_state = ShutterSequnceState.Inactive;
				}
			}

			if( _state == ShutterSequnceState.BeginClosingSet1 )
			{
				_shutter.MCClose( ShutterAddress.Shutter2 );
				_shutter.MCClose( ShutterAddress.Shutter4 );

				_state = ShutterSequnceState.WaitingForSet1ToClose;
			}

			if( _state == ShutterSequnceState.WaitingForSet1ToClose )
			{
				_shutter.MCGetStatus( ShutterAddress.Shutter2 );
				_shutter.MCGetStatus( ShutterAddress.Shutter4 );

				if( ( _shutter.Shutter[1] == FlapperShutterState.Closed ) && ( _shutter.Shutter[3] == FlapperShutterState.Closed ) )
				{
					_state = ShutterSequnceState.BeginClosingSet2;
				}
			}

			if( _state == ShutterSequnceState.BeginClosingSet2 )
			{
				_shutter.MCClose( ShutterAddress.Shutter1 );
				_shutter.MCClose( ShutterAddress.Shutter3 );

				_state = ShutterSequnceState.WaitingForSet2ToClose;
			}

			if( _state == ShutterSequnceState.WaitingForSet2ToClose )
			{
				_shutter.MCGetStatus( ShutterAddress.Shutter1 );
				_shutter.MCGetStatus( ShutterAddress.Shutter3 );

				if( ( _shutter.Shutter[0] == FlapperShutterState.Closed ) && ( _shutter.Shutter[2] == FlapperShutterState.Closed ) )
				{
					_state = ShutterSequnceState.Inactive;
				}
			}
		}
	}
}
