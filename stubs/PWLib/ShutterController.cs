// Stand-in that simulates the maker's mirror-cover controller and its driver (PWLib.Hardware.Efa):
// a main board and four shutter motor controllers on an aux bus, kept in this process. No serial
// port is opened; every state comes from the commands given and the time since. Only the members
// that VelriNor calls are here.
using System;
using System.Diagnostics;
using System.Linq;

namespace PWLib.Hardware.Efa
{
    public enum ShutterAddress
    {
        Shutter1 = 1,
        Shutter2 = 2,
        Shutter3 = 3,
        Shutter4 = 4,
    }

    public enum FlapperShutterState
    {
        Available,
        Unavailable,
        Closed,
        Opening,
        Open,
        Closing,
        Stopped,
        Error,
        DisableMotorCurrentLimitsToRunRegardlessOfLoad,
    }

    public enum FlapperMainState
    {
        Unknown,
        Idle,
        Opening,
        Closing,
        Error,
    }

    public enum FlapperMainOperation
    {
        NONE,
        OPEN_ALL,
        CLOSE_ALL,
        GOTO_DIAGNOSTICS,
    }

    public enum FlapperAxisOperation
    {
        Unknown,
        Idle,
        Opening,
        Closing,
        Jammed,
    }

    public enum FlapperAxisLimitState
    {
        Unknown,
        NoSwitch,
        OpenSwitch,
        ClosedSwitch,
    }

    public class FlapperAxisStatus
    {
        public FlapperAxisStatus(FlapperAxisOperation operation, FlapperAxisLimitState limits)
        {
            Operation = operation;
            Limits = limits;
        }

        public FlapperAxisOperation Operation { get; }

        public FlapperAxisLimitState Limits { get; }
    }

    public class ShutterController
    {
        /// <summary>
        /// The numbers are what the TCP command shutterstate answers.
        /// </summary>
        public enum OverallShutterState
        {
            Unknown = 0,
            Closed = 1,
            Opening = 2,
            Open = 3,
            Closing = 4,
            PartlyOpen = 5,
            Error = 6,
        }

        private enum BoardSequence
        {
            None,
            OpeningSet1,
            OpeningSet2,
            ClosingSet2,
            ClosingSet1,
        }

        private const int FullTravelMsec = 2000;

        private readonly SimulatedShutter[] _device = Enumerable.Range(0, 4).Select(i => new SimulatedShutter()).ToArray();
        private BoardSequence _sequence = BoardSequence.None;
        private DateTime _sequenceStart;
        private bool _boardError;
        private bool _diagnostics;
        private bool _firmwareUpdateMode;
        private bool _directLink;
        private int _commandsSent;
        private int _failures;
        private long _lastRoundTripMsec;

        public ShutterController()
        {
            ClearAllStatus();
        }

        public bool IsConnected { get; private set; }

        public bool IsMCConnected => IsConnected || _directLink;

        public FlapperMainState MainBoardState { get; private set; }

        public FlapperMainOperation MainBoardOperation { get; private set; }

        public FlapperShutterState[] Shutter { get; } = new FlapperShutterState[4];

        public FlapperAxisStatus[] ShutterStatus { get; } = new FlapperAxisStatus[4];

        public void Connect(string port, bool readStatus)
        {
            CheckPortName(port);
            IsConnected = true;
            if (readStatus)
            {
                try
                {
                    GetAllShutterStates();
                }
                catch (Exception)
                {
                    IsConnected = false;
                    throw;
                }
            }
        }

        public void Disconnect()
        {
            IsConnected = false;
        }

        public void MCConnectDirect(string port)
        {
            CheckPortName(port);
            _directLink = true;
        }

        public void MCDisconnect()
        {
            _directLink = false;
        }

        public string GetVersion()
        {
            return Run(true, now => "SIM 1.0 (simulated controller)");
        }

        /// <summary>
        /// The main board opens shutters 1 and 3, then 2 and 4 once those are open.
        /// </summary>
        public void OpenAll()
        {
            StartSequence(BoardSequence.OpeningSet1, 1, 0, 2);
        }

        /// <summary>
        /// The main board closes shutters 2 and 4, then 1 and 3 once those are closed.
        /// </summary>
        public void CloseAll()
        {
            StartSequence(BoardSequence.ClosingSet2, -1, 1, 3);
        }

        public void StopAll()
        {
            Run(true, now =>
            {
                _sequence = BoardSequence.None;
                foreach (var shutter in _device)
                {
                    shutter.Move(0, now);
                }
                return ReadAll(now);
            });
        }

        public void GetAllShutterStates()
        {
            Run(true, ReadAll);
        }

        public OverallShutterState GetOverallShutterState()
        {
            if (!IsConnected)
            {
                throw new Exception("Not connected");
            }

            var states = Shutter.Where(s => s != FlapperShutterState.Unavailable).ToList();
            if (states.Contains(FlapperShutterState.Error))
                return OverallShutterState.Error;
            if (states.All(s => s == FlapperShutterState.Open))
                return OverallShutterState.Open;
            if (states.All(s => s == FlapperShutterState.Closed))
                return OverallShutterState.Closed;
            if (states.Contains(FlapperShutterState.Opening))
                return OverallShutterState.Opening;
            if (states.Contains(FlapperShutterState.Closing))
                return OverallShutterState.Closing;
            if (states.Contains(FlapperShutterState.Open) || states.Contains(FlapperShutterState.Stopped))
                return OverallShutterState.PartlyOpen;
            return OverallShutterState.Unknown;
        }

        /// <summary>
        /// Empties the status read so far, as a new controller starts.
        /// </summary>
        public void ClearAllStatus()
        {
            for (int i = 0; i < 4; i++)
            {
                Shutter[i] = FlapperShutterState.Available;
                ShutterStatus[i] = null;
            }
        }

        public byte[] MCOpen(ShutterAddress address)
        {
            return MCMove(address, 1);
        }

        public byte[] MCClose(ShutterAddress address)
        {
            return MCMove(address, -1);
        }

        public byte[] MCStop(ShutterAddress address)
        {
            return MCCommand(address, (shutter, now) => shutter.Move(0, now));
        }

        public byte[] MCGetStatus(ShutterAddress address)
        {
            int index = (int)address - 1;
            return MCCommand(address, (shutter, now) => ReadShutter(index, now));
        }

        /// <summary>
        /// Until restored, the shutter runs regardless of load; it reports so until its next move.
        /// </summary>
        public byte[] MCDisableCurrentLimits(ShutterAddress address)
        {
            return MCCommand(address, (shutter, now) =>
            {
                shutter.CurrentLimitsDisabled = true;
                shutter.ReportsLimitsDisabled = true;
            });
        }

        /// <summary>
        /// A reply holds the shutter's address, state, motion and limit switches, a byte each.
        /// </summary>
        public static string MCResponseToString(byte[] response)
        {
            return String.Format("Shutter {0}: {1}, motion {2}, switches {3}", response[0],
                (FlapperShutterState)response[1], (FlapperAxisOperation)response[2], (FlapperAxisLimitState)response[3]);
        }

        public void ResetFaults()
        {
            Run(true, now =>
            {
                _boardError = false;
                _diagnostics = false;
                foreach (var shutter in _device)
                {
                    shutter.Jammed = false;
                }
                return true;
            });
        }

        /// <summary>
        /// Puts the flash settings back to their defaults: current limits on again.
        /// </summary>
        public void RestoreDefaults()
        {
            Run(true, now =>
            {
                foreach (var shutter in _device)
                {
                    shutter.CurrentLimitsDisabled = false;
                    shutter.ReportsLimitsDisabled = false;
                }
                return true;
            });
        }

        /// <summary>
        /// The controller enters firmware update mode and answers nothing more until it is power
        /// cycled, which for this simulation means until the program restarts.
        /// </summary>
        public void PrepareForReprogramming()
        {
            Run(true, now => _firmwareUpdateMode = true);
        }

        public string GetCommStatsString()
        {
            return String.Format("Commands sent: {0}, failures: {1}, last round trip: {2} ms", _commandsSent, _failures, _lastRoundTripMsec);
        }

        private static void CheckPortName(string port)
        {
            if (String.IsNullOrEmpty(port))
            {
                throw new ArgumentException("The port name cannot be empty.", nameof(port));
            }
        }

        /// <summary>
        /// Sends one command, through the main board or over the aux bus, and counts it.
        /// </summary>
        private T Run<T>(bool throughMainBoard, Func<DateTime, T> command)
        {
            if (throughMainBoard ? !IsConnected : !IsMCConnected)
            {
                throw new Exception("Not connected");
            }

            var roundTrip = Stopwatch.StartNew();
            _commandsSent++;
            if (_firmwareUpdateMode)
            {
                _failures++;
                throw new TimeoutException("The controller did not answer");
            }

            var now = DateTime.UtcNow;
            AdvanceSequence(now);
            T result = command(now);
            _lastRoundTripMsec = roundTrip.ElapsedMilliseconds;
            return result;
        }

        /// <summary>
        /// A motor controller command goes over the direct aux bus link when there is one, else
        /// through the main board, which then leaves its own sequence for GOTO_DIAGNOSTICS.
        /// </summary>
        private byte[] MCCommand(ShutterAddress address, Action<SimulatedShutter, DateTime> command)
        {
            int index = (int)address - 1;
            return Run(!_directLink, now =>
            {
                if (!_directLink)
                {
                    _diagnostics = true;
                    _sequence = BoardSequence.None;
                }
                command(_device[index], now);
                var status = StatusAt(index, now);
                return new byte[] { (byte)address, (byte)StateAt(index, now), (byte)status.Operation, (byte)status.Limits };
            });
        }

        /// <summary>
        /// Shutters 2 and 4 lie under 1 and 3: moving one while the shutter above is not open jams
        /// it, and the main board goes to Error, unless its current limits are disabled.
        /// </summary>
        private byte[] MCMove(ShutterAddress address, int direction)
        {
            int index = (int)address - 1;
            return MCCommand(address, (shutter, now) =>
            {
                shutter.ReportsLimitsDisabled = false;
                bool underneath = index == 1 || index == 3;
                if (underneath && _device[index - 1].PositionAt(now) < 1 && !shutter.CurrentLimitsDisabled)
                {
                    shutter.Move(0, now);
                    shutter.Jammed = true;
                    _boardError = true;
                }
                shutter.Move(direction, now);
            });
        }

        private void StartSequence(BoardSequence sequence, int direction, int first, int second)
        {
            Run(true, now =>
            {
                // A board in Error or GOTO_DIAGNOSTICS moves nothing until its faults are reset.
                if (!_boardError && !_diagnostics)
                {
                    _sequence = sequence;
                    _sequenceStart = now;
                    _device[first].Move(direction, now);
                    _device[second].Move(direction, now);
                }
                return ReadAll(now);
            });
        }

        /// <summary>
        /// Lets the main board's sequence catch up with the time: the second pair starts at the
        /// moment the first pair got there.
        /// </summary>
        private void AdvanceSequence(DateTime now)
        {
            if (_sequence == BoardSequence.OpeningSet1 && StartNextPair(0, 2, 1, 3, 1, now))
                _sequence = BoardSequence.OpeningSet2;
            if (_sequence == BoardSequence.OpeningSet2 && StartNextPair(1, 3, -1, -1, 1, now))
                _sequence = BoardSequence.None;
            if (_sequence == BoardSequence.ClosingSet2 && StartNextPair(1, 3, 0, 2, -1, now))
                _sequence = BoardSequence.ClosingSet1;
            if (_sequence == BoardSequence.ClosingSet1 && StartNextPair(0, 2, -1, -1, -1, now))
                _sequence = BoardSequence.None;
        }

        private bool StartNextPair(int first, int second, int nextFirst, int nextSecond, int direction, DateTime now)
        {
            var firstArrival = _device[first].ArrivalTime(direction);
            var secondArrival = _device[second].ArrivalTime(direction);
            if (firstArrival == null || secondArrival == null)
            {
                return false;
            }

            var arrival = new[] { firstArrival.Value, secondArrival.Value, _sequenceStart }.Max();
            if (arrival > now)
            {
                return false;
            }

            _sequenceStart = arrival;
            if (nextFirst >= 0)
            {
                _device[nextFirst].Move(direction, arrival);
                _device[nextSecond].Move(direction, arrival);
            }
            return true;
        }

        private bool ReadAll(DateTime now)
        {
            MainBoardState = _boardError ? FlapperMainState.Error
                : _sequence == BoardSequence.OpeningSet1 || _sequence == BoardSequence.OpeningSet2 ? FlapperMainState.Opening
                : _sequence == BoardSequence.None ? FlapperMainState.Idle
                : FlapperMainState.Closing;
            MainBoardOperation = _diagnostics ? FlapperMainOperation.GOTO_DIAGNOSTICS
                : MainBoardState == FlapperMainState.Opening ? FlapperMainOperation.OPEN_ALL
                : MainBoardState == FlapperMainState.Closing ? FlapperMainOperation.CLOSE_ALL
                : FlapperMainOperation.NONE;
            for (int i = 0; i < 4; i++)
            {
                ReadShutter(i, now);
            }
            return true;
        }

        private void ReadShutter(int index, DateTime now)
        {
            Shutter[index] = StateAt(index, now);
            ShutterStatus[index] = StatusAt(index, now);
        }

        private FlapperShutterState StateAt(int index, DateTime now)
        {
            var shutter = _device[index];
            double position = shutter.PositionAt(now);
            if (shutter.Jammed)
                return FlapperShutterState.Error;
            if (shutter.ReportsLimitsDisabled)
                return FlapperShutterState.DisableMotorCurrentLimitsToRunRegardlessOfLoad;
            if (shutter.Direction > 0 && position < 1)
                return FlapperShutterState.Opening;
            if (shutter.Direction < 0 && position > 0)
                return FlapperShutterState.Closing;
            if (position >= 1)
                return FlapperShutterState.Open;
            if (position <= 0)
                return FlapperShutterState.Closed;
            return FlapperShutterState.Stopped;
        }

        private FlapperAxisStatus StatusAt(int index, DateTime now)
        {
            var shutter = _device[index];
            double position = shutter.PositionAt(now);
            var operation = shutter.Jammed ? FlapperAxisOperation.Jammed
                : shutter.Direction > 0 && position < 1 ? FlapperAxisOperation.Opening
                : shutter.Direction < 0 && position > 0 ? FlapperAxisOperation.Closing
                : FlapperAxisOperation.Idle;
            var limits = position >= 1 ? FlapperAxisLimitState.OpenSwitch
                : position <= 0 ? FlapperAxisLimitState.ClosedSwitch
                : FlapperAxisLimitState.NoSwitch;
            return new FlapperAxisStatus(operation, limits);
        }

        /// <summary>
        /// One shutter's motor: its position runs from 0 (closed) to 1 (open) in FullTravelMsec.
        /// </summary>
        private class SimulatedShutter
        {
            private double _position;
            private DateTime _since = DateTime.UtcNow;

            public int Direction { get; private set; }

            public bool Jammed { get; set; }

            public bool CurrentLimitsDisabled { get; set; }

            public bool ReportsLimitsDisabled { get; set; }

            public double PositionAt(DateTime time)
            {
                double travelled = Direction * (time - _since).TotalMilliseconds / FullTravelMsec;
                return Math.Max(0, Math.Min(1, _position + travelled));
            }

            /// <summary>
            /// When the shutter reaches the end it is moving to, or null when it is not moving
            /// there.
            /// </summary>
            public DateTime? ArrivalTime(int direction)
            {
                double target = direction > 0 ? 1 : 0;
                if (Direction == direction)
                    return _since.AddMilliseconds(Math.Abs(target - _position) * FullTravelMsec);
                if (Direction == 0 && _position == target)
                    return _since;
                return null;
            }

            public void Move(int direction, DateTime time)
            {
                if (Jammed)
                {
                    return;
                }
                _position = PositionAt(time);
                Direction = direction;
                _since = time;
            }
        }
    }
}
