using NLog;
using PWLib.Hardware.Efa;

namespace VelriNor
{
    /// <summary>
    /// Writes to the log each change of the main board's state and operation and of each
    /// shutter's state since the last call.
    /// </summary>
    public class ControllerStateLogger
    {
        private Logger _log = LogManager.GetLogger("VelriNor");
        private FlapperMainState? _lastMainBoardState;
        private FlapperMainOperation? _lastMainBoardOperation;
        private FlapperShutterState?[] _lastShutterStates = new FlapperShutterState?[4];

        public void LogChanges(ShutterController shutter)
        {
            LogChange("Main board state", ref _lastMainBoardState, shutter.MainBoardState);
            LogChange("Main board operation", ref _lastMainBoardOperation, shutter.MainBoardOperation);
            for (int i = 0; i < _lastShutterStates.Length; i++)
            {
                LogChange("Shutter " + (i + 1) + " state", ref _lastShutterStates[i], shutter.Shutter[i]);
            }
        }

        private void LogChange<T>(string name, ref T? lastValue, T value)
            where T : struct
        {
            if (!lastValue.Equals(value))
            {
                _log.Info(name + ": " + value);
                lastValue = value;
            }
        }
    }
}
