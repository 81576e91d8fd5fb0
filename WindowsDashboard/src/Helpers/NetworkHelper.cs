using System.IO;

namespace WindowsDashboard.Helpers
{
    public static class NetworkHelper
    {
        private const ushort MachineI386 = 0x14c;

        /// <summary>
        /// Reads the machine type from the file's PE header; true for an x86 image, false for any
        /// other image or a file that cannot be read as one.
        /// </summary>
        public static bool IsPath32Bit(string path)
        {
            try
            {
                using (var reader = new BinaryReader(File.OpenRead(path)))
                {
                    reader.BaseStream.Seek(0x3C, SeekOrigin.Begin);
                    reader.BaseStream.Seek(reader.ReadInt32(), SeekOrigin.Begin);
                    if (reader.ReadUInt32() != 0x00004550) // "PE\0\0"
                        return false;
                    return reader.ReadUInt16() == MachineI386;
                }
            }
            catch (IOException)
            {
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
