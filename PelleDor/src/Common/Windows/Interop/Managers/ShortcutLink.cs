/*
 * Reads and writes Windows shell link files byte by byte with BinaryReader and BinaryWriter. Load
 * checks the header size and class id, skips the rest of the fixed header and any ID list, takes
 * the target from the LinkInfo, then reads the optional strings in the order the format fixes.
 * Save derives the flags from which properties are non-empty, then writes the header, a LinkInfo
 * for the target, the strings and a terminal block. Only the five properties are kept across a
 * save: the relative path is read and dropped, and file times, icon index and hot key are written
 * as zero.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Common.Interfaces;

namespace Common.Windows.Interop.Managers
{
    /// <summary>
    /// A shell link (.lnk) file, read and written as [MS-SHLLINK] lays it out: the header, the
    /// target as the local base path of a LinkInfo, then the strings in Unicode.
    /// </summary>
    public class ShortcutLink : IShortcutLink
    {
        /// <summary>
        /// The header is 76 bytes; Load compares the header's size field with this value and also
        /// uses it to work out how much to skip.
        /// </summary>
        private const int HeaderSize = 0x4C;
        /// <summary>
        /// A LinkInfo header of this size or larger holds the Unicode offset fields;
        /// ReadLinkInfoTarget tests for it, and WriteLinkInfo writes that size.
        /// </summary>
        private const int LinkInfoHeaderSize = 0x24;
        /// <summary>
        /// LinkInfoFlags bit saying that a VolumeID and a local base path are present.
        /// </summary>
        private const int VolumeIDAndLocalBasePath = 0x1;
        /// <summary>
        /// DRIVE_FIXED drive type, written into the VolumeID.
        /// </summary>
        private const int DriveFixed = 3;
        /// <summary>
        /// SW_SHOWNORMAL show command, written into the header.
        /// </summary>
        private const int ShowNormal = 1;
        private static readonly Guid LinkClsid = new Guid("00021401-0000-0000-C000-000000000046");

        /// <summary>
        /// Bit values of the header's LinkFlags field; the strings follow one another in the order
        /// of these bits.
        /// </summary>
        [Flags]
        private enum LinkFlags
        {
            HasLinkTargetIDList = 0x1,
            HasLinkInfo = 0x2,
            HasName = 0x4,
            HasRelativePath = 0x8,
            HasWorkingDir = 0x10,
            HasArguments = 0x20,
            HasIconLocation = 0x40,
            IsUnicode = 0x80
        }

        private readonly string shortcutPath;

        public ShortcutLink(string shortcutPath)
        {
            this.shortcutPath = shortcutPath;
        }

        public string Arguments { get; set; }
        public string Description { get; set; }
        public string IconLocation { get; set; }
        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }

        /// <summary>
        /// Throws InvalidDataException when the file is no shell link.
        /// </summary>
        public static ShortcutLink Load(string shortcutPath)
        {
            var link = new ShortcutLink(shortcutPath);
            using (var reader = new BinaryReader(File.OpenRead(shortcutPath)))
            {
                if (reader.ReadInt32() != HeaderSize || new Guid(reader.ReadBytes(16)) != LinkClsid)
                {
                    throw new InvalidDataException($"'{shortcutPath}' isn't a shell link file.");
                }

                var flags = (LinkFlags)reader.ReadInt32();
                // 76 - 24 = 52 skips what is left of the header after the 4-byte size, the 16-byte
                // CLSID and the 4-byte flags.
                reader.ReadBytes(HeaderSize - 24);
                if (flags.HasFlag(LinkFlags.HasLinkTargetIDList))
                {
                    // The ID list begins with its 2-byte size and is skipped, so TargetPath comes
                    // only from the LinkInfo.
                    reader.ReadBytes(reader.ReadUInt16());
                }

                if (flags.HasFlag(LinkFlags.HasLinkInfo))
                {
                    // Without a LinkInfo, TargetPath stays null.
                    link.TargetPath = ReadLinkInfoTarget(reader);
                }

                // Each call reads only when its flag is set, so these calls must keep the format's
                // order: name, relative path, working directory, arguments, icon location.
                link.Description = ReadString(reader, flags, LinkFlags.HasName);
                // Read only to move past it.
                ReadString(reader, flags, LinkFlags.HasRelativePath);
                link.WorkingDirectory = ReadString(reader, flags, LinkFlags.HasWorkingDir);
                link.Arguments = ReadString(reader, flags, LinkFlags.HasArguments);
                link.IconLocation = ReadString(reader, flags, LinkFlags.HasIconLocation);
            }

            return link;
        }

        public void Save()
        {
            // The array keeps the format's string order. Null or empty values are dropped along
            // with their flags, so an empty Description is saved as no name and is read back as
            // null.
            var strings = new[]
            {
                Tuple.Create(LinkFlags.HasName, Description),
                Tuple.Create(LinkFlags.HasWorkingDir, WorkingDirectory),
                Tuple.Create(LinkFlags.HasArguments, Arguments),
                Tuple.Create(LinkFlags.HasIconLocation, IconLocation)
            }.Where(s => !string.IsNullOrEmpty(s.Item2)).ToList();

            // IsUnicode is set on every save because every string is written as UTF-16.
            var flags = strings.Aggregate(LinkFlags.IsUnicode, (all, s) => all | s.Item1);
            if (!string.IsNullOrEmpty(TargetPath))
            {
                flags |= LinkFlags.HasLinkInfo;
            }

            // File.Create replaces any existing file at the path.
            using (var writer = new BinaryWriter(File.Create(shortcutPath)))
            {
                // ShellLinkHeader: size, CLSID, flags, file attributes, three file times, file
                // size, icon index, show command, hot key and three reserved fields.
                writer.Write(HeaderSize);
                writer.Write(LinkClsid.ToByteArray());
                writer.Write((int)flags);
                writer.Write(0);
                // Three 8-byte file times (creation, access, write), all zero.
                writer.Write(new byte[3 * 8]);
                writer.Write(0);
                writer.Write(0);
                writer.Write(ShowNormal);
                // Hot key of 2 bytes, then reserved fields of 2, 4 and 4 bytes.
                writer.Write(new byte[2 + 2 + 4 + 4]);

                if (flags.HasFlag(LinkFlags.HasLinkInfo))
                {
                    WriteLinkInfo(writer, TargetPath);
                }

                foreach (var s in strings)
                {
                    // The count is in UTF-16 code units, which Load doubles to get the byte
                    // length; the cast keeps only its low 16 bits.
                    writer.Write((ushort)s.Item2.Length);
                    writer.Write(Encoding.Unicode.GetBytes(s.Item2));
                }

                // TerminalBlock: no extra data follows.
                writer.Write(0);
            }
        }

        /// <summary>
        /// Returns null without reading when the flag is absent; otherwise it reads a 2-byte
        /// character count, then UTF-16 text or text in the system code page.
        /// </summary>
        private static string ReadString(BinaryReader reader, LinkFlags flags, LinkFlags stringFlag)
        {
            if (!flags.HasFlag(stringFlag))
            {
                return null;
            }

            int count = reader.ReadUInt16();
            return flags.HasFlag(LinkFlags.IsUnicode)
                ? Encoding.Unicode.GetString(reader.ReadBytes(count * 2))
                : Encoding.Default.GetString(reader.ReadBytes(count));
        }

        /// <summary>
        /// The local base path, in Unicode where the LinkInfo holds it; null for a network target.
        /// </summary>
        private static string ReadLinkInfoTarget(BinaryReader reader)
        {
            // The LinkInfo's first field is its total size, so the block is rebuilt with that
            // field at the front, and every offset, counted from the block's start, indexes
            // straight into linkInfo.
            int size = reader.ReadInt32();
            var linkInfo = BitConverter.GetBytes(size).Concat(reader.ReadBytes(size - 4)).ToArray();
            // Offset 8 is LinkInfoFlags.
            if ((BitConverter.ToInt32(linkInfo, 8) & VolumeIDAndLocalBasePath) == 0)
            {
                return null;
            }

            // Offset 4 is the LinkInfo header size.
            if (BitConverter.ToInt32(linkInfo, 4) >= LinkInfoHeaderSize)
            {
                // Offset 28 is LocalBasePathOffsetUnicode.
                int offset = BitConverter.ToInt32(linkInfo, 28);
                int end = offset;
                // Steps in 2-byte units until it finds a UTF-16 null character.
                while (linkInfo[end] != 0 || linkInfo[end + 1] != 0)
                {
                    end += 2;
                }

                return Encoding.Unicode.GetString(linkInfo, offset, end - offset);
            }

            // Offset 16 is LocalBasePathOffset, a single-byte, null-ended path.
            int ansiOffset = BitConverter.ToInt32(linkInfo, 16);
            return Encoding.Default.GetString(linkInfo, ansiOffset, Array.IndexOf(linkInfo, (byte)0, ansiOffset) - ansiOffset);
        }

        /// <summary>
        /// LinkInfo with a fixed-drive VolumeID of no label, the path in the system code page and
        /// in Unicode, and empty common path suffixes.
        /// </summary>
        private static void WriteLinkInfo(BinaryWriter writer, string targetPath)
        {
            // 16 header bytes plus one zero byte that serves as the empty volume label; the serial
            // number at offset 8 stays zero.
            var volumeId = new byte[17];
            BitConverter.GetBytes(volumeId.Length).CopyTo(volumeId, 0);
            BitConverter.GetBytes(DriveFixed).CopyTo(volumeId, 4);
            // Volume label offset 16 points at that zero byte.
            BitConverter.GetBytes(16).CopyTo(volumeId, 12);
            var ansiPath = Encoding.Default.GetBytes(targetPath + "\0");
            var unicodePath = Encoding.Unicode.GetBytes(targetPath + "\0");

            // Worked example for 'C:\a': 36, then 36 + 17 = 53, then 53 + 5 = 58, then 59, then 59
            // + 10 = 69, and a total size of 69 + 2 = 71.
            int volumeIdOffset = LinkInfoHeaderSize;
            int localBasePathOffset = volumeIdOffset + volumeId.Length;
            int commonPathSuffixOffset = localBasePathOffset + ansiPath.Length;
            // The + 1 steps over the one-byte empty ANSI common path suffix.
            int localBasePathOffsetUnicode = commonPathSuffixOffset + 1;
            int commonPathSuffixOffsetUnicode = localBasePathOffsetUnicode + unicodePath.Length;

            // The total size counts the 2-byte empty Unicode suffix written last.
            writer.Write(commonPathSuffixOffsetUnicode + 2);
            writer.Write(LinkInfoHeaderSize);
            writer.Write(VolumeIDAndLocalBasePath);
            writer.Write(volumeIdOffset);
            writer.Write(localBasePathOffset);
            // There is no network link, so its offset is zero.
            writer.Write(0);
            writer.Write(commonPathSuffixOffset);
            writer.Write(localBasePathOffsetUnicode);
            writer.Write(commonPathSuffixOffsetUnicode);
            writer.Write(volumeId);
            writer.Write(ansiPath);
            // Empty ANSI common path suffix.
            writer.Write((byte)0);
            writer.Write(unicodePath);
            // Empty Unicode common path suffix.
            writer.Write((short)0);
        }
    }
}
