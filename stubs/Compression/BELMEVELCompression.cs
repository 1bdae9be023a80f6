// Stand-in for the outside compression helper of the client install (BELMEVELInstanceLibrary.BELMEVELCompression),
// working through System.IO.Compression: a packed block is a zip archive.
using System.IO;
using System.IO.Compression;

namespace BELMEVELInstanceLibrary
{
    public class BELMEVELCompression
    {
        /// <summary>Packs one file into a zip block, as the entry entryName.</summary>
        public byte[] Compress(string entryName, string file)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (Stream entry = zip.CreateEntry(entryName).Open())
                using (FileStream fs = File.OpenRead(file))
                    fs.CopyTo(entry);
                return ms.ToArray();
            }
        }

        /// <summary>Unpacks a zip block into dir (created when missing); existing files are replaced.</summary>
        public void Decompress(byte[] d, string dir)
        {
            Directory.CreateDirectory(dir);
            using (ZipArchive zip = new ZipArchive(new MemoryStream(d), ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string target = Path.Combine(dir, entry.FullName);
                    if (entry.FullName.EndsWith("/")) { Directory.CreateDirectory(target); continue; }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (Stream src = entry.Open())
                    using (FileStream fs = File.Create(target))
                        src.CopyTo(fs);
                }
            }
        }
    }
}
