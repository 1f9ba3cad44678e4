// Stand-in for the ole32.dll structured-storage calls (StgIsStorageFile, StgOpenStorage): compound files are read with OpenMcdf.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using OpenMcdf;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>The two ole32 calls. Both return an HRESULT, where 0 means S_OK.</summary>
    public static class Ole32
    {
        const int S_FALSE = 1;
        const int STG_E_FILENOTFOUND = unchecked((int)0x80030002);
        const int STG_E_FILEALREADYEXISTS = unchecked((int)0x80030050);
        static readonly byte[] Signature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

        /// <summary>S_OK when the file starts with the compound-file signature, S_FALSE when not.</summary>
        public static int StgIsStorageFile(string pwcsName)
        {
            if (!File.Exists(pwcsName))
                return STG_E_FILENOTFOUND;
            byte[] head = new byte[Signature.Length];
            using (FileStream file = File.OpenRead(pwcsName))
            {
                if (file.Read(head, 0, head.Length) != head.Length)
                    return S_FALSE;
            }
            for (int i = 0; i < head.Length; i++)
            {
                if (head[i] != Signature[i])
                    return S_FALSE;
            }
            return 0;
        }

        /// <summary>Opens the root storage of a compound file; its content is read at once, so the file is not held.</summary>
        public static int StgOpenStorage(string pwcsName, IStorage pstgPriority, STGM grfMode, IntPtr snbExclude, uint reserved, out IStorage ppstgOpen)
        {
            ppstgOpen = null;
            if (!File.Exists(pwcsName))
                return STG_E_FILENOTFOUND;
            try
            {
                ppstgOpen = new CompoundStorage(RootStorage.Open(new MemoryStream(File.ReadAllBytes(pwcsName))), pwcsName);
                return 0;
            }
            catch (FileFormatException)
            {
                return STG_E_FILEALREADYEXISTS;
            }
        }
    }

    /// <summary>A storage of a compound file.</summary>
    class CompoundStorage : IStorage
    {
        readonly Storage m_storage;
        readonly string m_name;

        internal CompoundStorage(Storage storage, string name)
        {
            m_storage = storage;
            m_name = name;
        }

        public void OpenStream(string pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, out IStream ppstm)
        {
            ppstm = new CompoundStream(m_storage.OpenStream(pwcsName));
        }

        public void OpenStorage(string pwcsName, IStorage pstgPriority, uint grfMode, IntPtr snbExclude, uint reserved, out IStorage ppstg)
        {
            ppstg = new CompoundStorage(m_storage.OpenStorage(pwcsName), pwcsName);
        }

        public void EnumElements(uint reserved1, IntPtr reserved2, uint reserved3, out IEnumSTATSTG ppenum)
        {
            ppenum = new ElementEnumerator(m_storage.EnumerateEntries().GetEnumerator());
        }

        /// <summary>The storage's own entry: its name (the file path for the root) and type 1 (storage).</summary>
        public void Stat(out STATSTG pstatstg, uint grfStatFlag)
        {
            pstatstg = new STATSTG { pwcsName = m_name, type = 1 };
        }
    }

    /// <summary>The elements of a storage, one STATSTG each: type 1 for a storage, 2 for a stream.</summary>
    class ElementEnumerator : IEnumSTATSTG
    {
        readonly IEnumerator<EntryInfo> m_entries;

        internal ElementEnumerator(IEnumerator<EntryInfo> entries)
        {
            m_entries = entries;
        }

        /// <summary>Fills up to celt elements; 0 (S_OK) when all were fetched, 1 (S_FALSE) when fewer were left.</summary>
        public uint Next(uint celt, STATSTG[] rgelt, out uint pceltFetched)
        {
            pceltFetched = 0;
            while (pceltFetched < celt && m_entries.MoveNext())
            {
                EntryInfo entry = m_entries.Current;
                rgelt[pceltFetched++] = new STATSTG
                {
                    pwcsName = entry.Name,
                    type = entry.Type == EntryType.Storage ? 1 : 2,
                    cbSize = entry.Length
                };
            }
            return pceltFetched == celt ? 0u : 1u;
        }
    }

    /// <summary>A stream of a compound file; only Read is called.</summary>
    class CompoundStream : IStream
    {
        readonly Stream m_stream;

        internal CompoundStream(Stream stream)
        {
            m_stream = stream;
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int total = 0, read;
            while (total < cb && (read = m_stream.Read(pv, total, cb - total)) > 0)
                total += read;
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt32(pcbRead, total);
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten) { throw new NotSupportedException(); }
        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition) { throw new NotSupportedException(); }
        public void SetSize(long libNewSize) { throw new NotSupportedException(); }
        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten) { throw new NotSupportedException(); }
        public void Commit(int grfCommitFlags) { throw new NotSupportedException(); }
        public void Revert() { throw new NotSupportedException(); }
        public void LockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
        public void UnlockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
        public void Stat(out STATSTG pstatstg, int grfStatFlag) { throw new NotSupportedException(); }
        public void Clone(out IStream ppstm) { throw new NotSupportedException(); }
    }
}
