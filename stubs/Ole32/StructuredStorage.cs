// Stand-in for the Windows structured-storage declarations (IStorage, IEnumSTATSTG, STGM) that the .msg reader calls.
using System;
using System.Runtime.InteropServices.ComTypes;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// The parts of the structured-storage interfaces that the .msg reader calls.
    /// </summary>
    [Flags]
    public enum STGM : int
    {
        DIRECT = 0x00000000,
        READ = 0x00000000,
        SHARE_EXCLUSIVE = 0x00000010
    }

    public interface IStorage
    {
        void OpenStream(string pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, out IStream ppstm);
        void OpenStorage(string pwcsName, IStorage pstgPriority, uint grfMode, IntPtr snbExclude, uint reserved, out IStorage ppstg);
        void EnumElements(uint reserved1, IntPtr reserved2, uint reserved3, out IEnumSTATSTG ppenum);
        void Stat(out STATSTG pstatstg, uint grfStatFlag);
    }

    public interface IEnumSTATSTG
    {
        uint Next(uint celt, STATSTG[] rgelt, out uint pceltFetched);
    }
}
