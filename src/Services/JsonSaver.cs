using lanneNia.melsarix;
using Newtonsoft.Json;

namespace LanneNia.Services
{
    public class JsonSaver
    {
        private readonly string _dataDir;
        private readonly string _dir;
        private readonly TProfil profil;

        public JsonSaver(TProfil _profil)
        {
            _dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane");
            Directory.CreateDirectory(_dataDir);
            profil = _profil;
            _dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "json");
            Directory.CreateDirectory(_dir);
        }

        public string SaveJson(object obj, string prefix = "")
        {
            // sprawdza ile zdarzeń jest już zapisane, żeby ustalić numer kolejny
            var existingFiles = Directory.GetFiles(_dir, "*.json");
            // The next number is the count of .json files in _dir plus one, so three files give
            // 0004; a number a file already holds is passed over.
            int count = existingFiles.Length + 1;
            string namePart = string.IsNullOrEmpty(prefix) ? "" : prefix + "_";
            // For the prefix "faktura" the name becomes idPliku-faktura_0004.json.
            string file;
            while (File.Exists(file = $"{_dir}\\{profil.idPliku}-{namePart}{count:0000}.json")) count++;
            // A null object is written as {}.
            string json = JsonConvert.SerializeObject(obj ?? new { }, Formatting.Indented);
            File.WriteAllText(file, json);
            return (file);
        }

    }
}
