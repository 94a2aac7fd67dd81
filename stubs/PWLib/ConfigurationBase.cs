// Stands in for the maker's library (PWLib.Config): a plain key=value settings file under
// Paths.ZenbeTroHomeDir, with only the members that VelriNor calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace PWLib.Config
{
    public abstract class ConfigurationBase
    {
        private readonly string _fileName;
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        protected ConfigurationBase(string fileName)
        {
            _fileName = fileName;
        }

        public string FilePath => Path.Combine(Paths.ZenbeTroHomeDir, _fileName);

        /// <summary>
        /// Reads the file into the values; a missing file leaves every key at its default.
        /// </summary>
        public void Load()
        {
            _values.Clear();
            LoadDefaultValues();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int separator = line.IndexOf('=');
                    if (separator > 0)
                    {
                        _values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                    }
                }
            }
            GetValues();
        }

        public void Save()
        {
            SetValues();
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            var lines = new List<string>();
            foreach (var pair in _values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }

        public bool TrySave()
        {
            try
            {
                Save();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string Get(string key, string defaultValue)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public bool Get(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(Get(key, ""), out value) ? value : defaultValue;
        }

        public void Set(string key, string value)
        {
            _values[key] = value ?? "";
        }

        public void Set(string key, bool value)
        {
            Set(key, value.ToString());
        }

        protected abstract void GetValues();

        protected abstract void SetValues();

        public abstract void LoadDefaultValues();
    }
}
