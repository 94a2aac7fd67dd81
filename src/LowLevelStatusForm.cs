/*
 * Shows a snapshot of the controller's main-board and per-shutter status, and logs each value that
 * changed since the previous call. ShowCurrentStatus rebuilds the whole status text on every call,
 * then hands each value to CheckTransition together with the last value seen. CheckTransition
 * stores the new value whatever the checkbox says, so changes that happen while monitoring is off
 * are never logged later.
 */
using System;
using System.Text;
using System.Windows.Forms;
using PWLibForms;
using PWLib.Hardware.Efa;
using PWLib;

namespace VelriNor
{
	public partial class LowLevelStatusForm : PWLib.Forms.SingleInstanceForm
	{
		FlapperMainState _lastMainBoardState;
		FlapperMainOperation _lastMainBoardOperation;

		/// <summary>
		/// Sized for four shutters, so ShutterStatus must have at most four entries or the indexing
		/// below throws.
		/// </summary>
		FlapperAxisOperation[] _lastAxisOperation = new FlapperAxisOperation[4];
		FlapperAxisLimitState[] _lastAxisLimits = new FlapperAxisLimitState[4];

		public LowLevelStatusForm()
		{
			InitializeComponent();
			WinFormsThemer.ApplyTheme( this );
		}

		public void ShowCurrentStatus( ShutterController shutter )
		{
			var sb = new StringBuilder();

			sb.AppendLine( "MainBoardState: " + shutter.MainBoardState.ToString() );
			sb.AppendLine( "MainBoardOperation: " + shutter.MainBoardOperation.ToString() );

			// Null entries are skipped, and the labels here count from 0, while the transition
			// names below use i + 1.
			for( int i=0; i<shutter.ShutterStatus.Length; i++ )
			{
				if( shutter.ShutterStatus[ i ] == null )
					continue;

				sb.AppendLine( "Shutter " + i + ": " + shutter.ShutterStatus[ i ].Operation );
				sb.AppendLine( "   switches: " + shutter.ShutterStatus[ i ].Limits );
			}

			sb.AppendLine();
			sb.AppendLine( shutter.GetCommStatsString() );

			textBoxStatus.Text = sb.ToString();

			// ------------------------------------------------


			CheckTransition( "MainBoardState", ref _lastMainBoardState, shutter.MainBoardState );
			CheckTransition( "MainBoardOp", ref _lastMainBoardOperation, shutter.MainBoardOperation );

			for( int i = 0; i < shutter.ShutterStatus.Length; i++ )
			{
				if( shutter.ShutterStatus[ i ] == null )
					continue;

				CheckTransition( "Shutter" + ( i + 1 ) + "Op", ref _lastAxisOperation[ i ], shutter.ShutterStatus[ i ].Operation );
				CheckTransition( "Shutter" + ( i + 1 ) + "Switches", ref _lastAxisLimits[ i ], shutter.ShutterStatus[ i ].Limits );
			}
		}

		private void CheckTransition<T>( string name, ref T oldState, T newState )
			where T : Enum
		{
			// Fields start at each enum's default, so the first call logs only the values that
			// differ from that default.
			if( oldState.Equals( newState ) )
				return;

			LogTransition( name + " -> " + newState.ToString() );

			oldState = newState;
		}

		private void LogTransition( string text )
		{
			if( !checkBoxMonitorTransitions.Checked )
				return;

			string ts = Timestamp.Now.HourToMillisecond();

			textBoxTransitions.AppendText( ts + ": " + text + Environment.NewLine );
		}

		private void buttonClear_Click( object sender, EventArgs e )
		{
			textBoxTransitions.Clear();
		}
	}
}
