using System;
using System.IO;
using System.Runtime.InteropServices;

namespace BPA_Lib
{
	/// <summary>
	/// The constructions database: one file of records, each the 26448 raw bytes of a
	/// structConstruction, keyed by its name and type.
	/// </summary>
	public unsafe class BinDbFile : IDisposable
	{
		private const int RecordSize = 26448;
		private readonly FileStream file;

		/// <summary>
		/// Opens the file, creating it when missing. Other BinDbFile objects may hold it open at
		/// the same time, so every write is flushed at once.
		/// </summary>
		public BinDbFile(string path)
		{
			file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
		}

		public int Count
		{
			get { return (int)(file.Length / RecordSize); }
		}

		/// <summary>
		/// Fills p with the record at position index.
		/// </summary>
		public void Read(int index, structConstruction* p)
		{
			byte[] record = new byte[RecordSize];
			file.Seek((long)index * RecordSize, SeekOrigin.Begin);
			file.Read(record, 0, RecordSize);
			Marshal.Copy(record, 0, (IntPtr)p, RecordSize);
		}

		/// <summary>
		/// Replaces the record with p's name and type, or appends p when there is none.
		/// </summary>
		public void WriteField(structConstruction* p)
		{
			int index = Find(p);
			byte[] record = new byte[RecordSize];
			Marshal.Copy((IntPtr)p, record, 0, RecordSize);
			file.Seek((long)(index < 0 ? Count : index) * RecordSize, SeekOrigin.Begin);
			file.Write(record, 0, RecordSize);
			file.Flush();
		}

		/// <summary>
		/// Fills p from the stored record with p's name and type. Returns false, and leaves p as
		/// it was, when there is none.
		/// </summary>
		public bool ReadField(structConstruction* p)
		{
			int index = Find(p);
			if (index < 0)
			{
				return false;
			}
			Read(index, p);
			return true;
		}

		/// <summary>
		/// Deletes the record with p's name and type, moving the later records up.
		/// </summary>
		public void Delete(structConstruction* p)
		{
			int index = Find(p);
			if (index < 0)
			{
				return;
			}
			long start = (long)(index + 1) * RecordSize;
			byte[] rest = new byte[file.Length - start];
			file.Seek(start, SeekOrigin.Begin);
			file.Read(rest, 0, rest.Length);
			file.Seek(start - RecordSize, SeekOrigin.Begin);
			file.Write(rest, 0, rest.Length);
			file.SetLength(file.Length - RecordSize);
			file.Flush();
		}

		private int Find(structConstruction* p)
		{
			string name = new string(p->sName), type = new string(p->sType);
			structConstruction* record = stackalloc structConstruction[1];
			for (int i = 0; i < Count; i++)
			{
				Read(i, record);
				if (name == new string(record->sName) && type == new string(record->sType))
				{
					return i;
				}
			}
			return -1;
		}

		public void Dispose()
		{
			file.Close();
		}
	}
}
