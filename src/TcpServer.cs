/*
 * Serves a line-based TCP text protocol that drives the shutter controls on the main form. A
 * background listener thread accepts clients and gives each one its own session thread. Each
 * session reads one command per line and writes back one reply line: "0" on success, or "255 "
 * plus a message on failure. Form members are always reached through Control.Invoke, so they run
 * on the UI thread and not on the socket threads. The open and close commands block the session
 * while they poll the shutter state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PWLib.Hardware.Efa;

namespace VelriNor
{
	public class TcpServer
	{
		private ShutterControlMainForm _mainForm;

		/// <summary>
		/// Listen reads this on the listener thread, so any change must be made before
		/// BeginListening.
		/// </summary>
		public int Port { get; set; } = 9897;

		public TcpServer(ShutterControlMainForm mainForm)
		{
			_mainForm = mainForm;
		}

		public void BeginListening()
		{
			var listener = new System.Threading.Thread(this.Listen);
			listener.Name = "TcpServerListenerThread";
			// Background threads don't keep the process alive once the main form's message loop
			// ends.
			listener.IsBackground = true;
			listener.Start();
		}

		private void Listen()
		{
			// Binds to localhost only, unless the config opts in to IPAddress.Any, which takes
			// connections on every interface.
			var ipAddress = System.Net.IPAddress.Loopback;
			if (App.Config.AllowExternalNetworkConnections)
			{
				ipAddress = System.Net.IPAddress.Any;
			}

			var listener = new System.Net.Sockets.TcpListener(ipAddress, Port);
			listener.Start();
			while (true)
			{
				// AcceptTcpClient blocks until a client arrives. A separate thread per client
				// means a blocking "open" or "close" in one session doesn't stall the others.
				var client = listener.AcceptTcpClient();
				var session = new System.Threading.Thread(this.HandleSession);
				session.Name = "TcpServerSessionThread";
				session.IsBackground = true;

				session.Start(client);
			}
		}

		private void HandleSession(object tcpClient)
		{
			var client = (System.Net.Sockets.TcpClient) tcpClient;
			try
			{
				var stream = client.GetStream();
				var sr = new System.IO.StreamReader(stream);
				var sw = new System.IO.StreamWriter(stream);
				sw.AutoFlush = true;
				while (true)
				{
					var line = sr.ReadLine();
					// A null line means the peer closed its side, which ends the session just as
					// "exit" does.
					if (line == null)
					{
						break;
					}

					// Commands are matched exactly and are case-sensitive after trimming
					// surrounding whitespace.
					line = line.Trim();
					if (line == "exit")
					{
						break;
					}
					else if (line == "isconnected")
					{
						try
						{
							var result = (bool) GetValue(() => _mainForm.IsConnected);
							// The reply is inverted: "0" means connected and "1" means not
							// connected.
							if (result)
							{
								sw.WriteLine("0");
							}
							else
							{
								sw.WriteLine("1");
							}
						}
						catch (Exception ex)
						{
							sw.WriteLine("255 " + ex.Message);
						}
					}
					else if (line == "connect")
					{
						try
						{
							RunCommand(() => _mainForm.Connect());
							sw.WriteLine("0");
						}
						catch (Exception ex)
						{
							sw.WriteLine("255 " + ex.Message);
						}
					}
					else if (line == "stop")
					{
						try
						{
							RunCommand(() => _mainForm.StopShutter());
							sw.WriteLine("0");
						}
						catch (Exception ex)
						{
							sw.WriteLine("255 " + ex.Message);
						}
					}
					else if (line == "beginopen")
					{
						try
						{
							// "beginopen" replies as soon as the command has been issued, without
							// waiting for the shutter to move.
							RunCommand(() => _mainForm.OpenShutter());
							sw.WriteLine("0");
						}
						catch (Exception ex)
						{
							sw.WriteLine("255 " + ex.Message);
						}
					}
					else if (line == "beginclose")
					{
						try
						{
							RunCommand(() => _mainForm.CloseShutter());
							sw.WriteLine("0");
						}
						catch (Exception ex)
						{
							sw.WriteLine("255 " + ex.Message);
						}
					}
					else if (line == "open")
					{
						try
						{
							RunCommand(() => _mainForm.OpenShutter());

							// Waits up to 30000 ms and polls once a second, so there are roughly
							// 30 checks before "255 Timed out".
							int timeoutMsec = 30000;
							var transitionalStates = new ShutterController.OverallShutterState[] {
								ShutterController.OverallShutterState.Opening,
								ShutterController.OverallShutterState.PartlyOpen,
							};
							sw.WriteLine(WaitForState(ShutterController.OverallShutterState.Open, transitionalStates, timeoutMsec));
						}
						catch (Exception ex)
						{
							sw.WriteLine("255 " + ex.Message);
						}
					}
					else if (line == "close")
					{
						try
						{
							RunCommand(() => _mainForm.CloseShutter());

							int timeoutMsec = 30000;
							var transitionalStates = new ShutterController.OverallShutterState[] {
								ShutterController.OverallShutterState.Closing,
								ShutterController.OverallShutterState.PartlyOpen,
							};
							sw.WriteLine(WaitForState(ShutterController.OverallShutterState.Closed, transitionalStates, timeoutMsec));
						}
						catch (Exception ex)
						{
							sw.WriteLine("255 " + ex.Message);
						}
					}
					else if (line == "shutterstate")
					{
						try
						{
							// The reply is the enum's underlying integer value.
							int state = (int) GetValue(() => _mainForm.GetOverallShutterState());
							sw.WriteLine(state.ToString());
						}
						catch (Exception ex)
						{
							sw.WriteLine("255 " + ex.Message);
						}
					}
					else
					{
						sw.WriteLine("255 UNRECOGNIZED");
					}
				}
			}
			catch (Exception ex)
			{
				// I/O failures such as a reset connection end up here, and finally always closes
				// the client.
				Console.WriteLine(ex.ToString());
			}
			finally
			{
				client.Close();
			}
		}

		/// <summary>
		/// Polls the form's state until it equals targetState. It fails at once when the state is
		/// outside transitionalStates; for example, Closed while waiting for Open gives "255 Not in
		/// state ...".
		/// </summary>
		private string WaitForState(
			ShutterController.OverallShutterState targetState,
			ShutterController.OverallShutterState[] transitionalStates,
			int timeoutMsec)
		{
			var sw = System.Diagnostics.Stopwatch.StartNew();
			while (sw.ElapsedMilliseconds < timeoutMsec)
			{
				var currentState = (ShutterController.OverallShutterState) GetValue(() => _mainForm.GetOverallShutterState());
				if (currentState == targetState)
				{
					return "0";
				}

				if (!transitionalStates.Contains(currentState))
				{
					return "255 Not in state " +
						PWLib.StringUtil.ArrayToString(transitionalStates) +
						" as expected, state = " + currentState.ToString();
				}

				System.Threading.Thread.Sleep(1000);
			}

			return "255 Timed out";
		}
		
		private object GetValue(System.Func<object> func)
		{
			return Invoke(func);
		}

		/// <summary>
		/// The return value from Invoke is ignored by every caller.
		/// </summary>
		private object RunCommand(System.Action action)
		{
			return Invoke(action);
		}

		/// <summary>
		/// Under Mono, Control.Invoke wraps what the call threw in a TargetInvocationException:
		/// the reply gives the call's own message, as on .NET.
		/// </summary>
		private object Invoke(System.Delegate method)
		{
			try
			{
				// Control.Invoke runs the delegate synchronously on the form's UI thread, blocking
				// this session thread until it finishes.
				return _mainForm.Invoke(method);
			}
			catch (System.Reflection.TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}
	}
}
