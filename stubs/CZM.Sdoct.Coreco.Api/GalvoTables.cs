// Stand-in for the scanning board's API, not the real device: the galvo table memory that both
// simulated cameras share in form, its host and board copies, and the scan through it.
using System;
using System.Collections.Generic;
using System.IO;

namespace CZM.Sdoct.Coreco.Api
{
    /// <summary>What the stand-in needs of a galvo table entry of either camera.</summary>
    internal interface IGalvoEntry<T>
    {
        /// <summary>Position of the axis that the simulated scan draws and ramps.</summary>
        ushort Position { get; }
        bool StartOfFrame { get; }
        /// <summary>The entry as one line of a saved table.</summary>
        string Format();
        T Parse(string[] fields);
    }

    internal class GalvoTables<T> : IScanner where T : struct, IGalvoEntry<T>
    {
        internal class Table
        {
            internal T[] Host;
            internal uint Length, RepeatStart;
            /// <summary>The uploaded copy that the scan runs through, and its start-of-frame entries.</summary>
            internal T[] Board = new T[0];
            internal uint BoardRepeatStart;
            internal int[] BoardSlices = new int[0];
        }

        readonly Frodo board;
        readonly string name;
        readonly uint numberMax, memory;

        internal Table[] Tables;
        internal uint Active, NumExecutions = 1;
        internal uint Period = 3583, Delay, Duration, Method;
        internal int Offset;
        internal ushort DefaultPosition = 0x8000;
        internal bool LeadIn, LeadOut;

        /// <summary>The scan: table and entry of the next line.</summary>
        internal volatile int ScanTable, ScanIndex;
        /// <summary>Given the entry scanned and the one after it, answers the entry to scan next.</summary>
        internal Func<int, int, int> Redirect;

        internal GalvoTables(Frodo board, string name, uint number, uint numberMax, uint memory)
        {
            this.board = board;
            this.name = name;
            this.numberMax = numberMax;
            this.memory = memory;
            uint[] maxLength = new uint[number];
            for (int i = 0; i < number; i++)
                maxLength[i] = memory / number;
            SetNumber(number, maxLength);
        }

        internal uint NumberMax { get { return numberMax; } }

        /// <summary>Re-partitions the galvo memory into num empty tables of the given maximum lengths.</summary>
        internal bool SetNumber(uint num, uint[] maxLength)
        {
            if (num < 1 || num > numberMax || maxLength == null || maxLength.Length < num)
                return board.Fail(Frodo.ErrorArgument, name + " takes 1 to " + numberMax + " galvo tables");
            ulong total = 0;
            for (int i = 0; i < num; i++)
            {
                if (maxLength[i] < 1)
                    return board.Fail(Frodo.ErrorArgument, name + " galvo table " + i + " needs a maximum length");
                total += maxLength[i];
            }
            if (total > memory)
                return board.Fail(Frodo.ErrorArgument, name + " galvo tables need " + total + " entries, the galvo memory holds " + memory);
            Table[] tables = new Table[num];
            for (int i = 0; i < num; i++)
                tables[i] = new Table { Host = new T[maxLength[i]], Length = maxLength[i] };
            Tables = tables;
            Active = 0;
            return true;
        }

        bool CheckTable(uint table)
        {
            return table < Tables.Length || board.Fail(Frodo.ErrorArgument, name + " galvo table " + table + " does not exist");
        }

        internal bool SetActive(uint table)
        {
            if (!CheckTable(table))
                return false;
            Active = table;
            return true;
        }

        internal bool GetLength(uint table, ref uint length)
        {
            if (!CheckTable(table))
                return false;
            length = Tables[table].Length;
            return true;
        }

        internal bool GetLengthMax(uint table, ref uint length)
        {
            if (!CheckTable(table))
                return false;
            length = (uint)Tables[table].Host.Length;
            return true;
        }

        internal bool SetLength(uint table, uint length)
        {
            if (!CheckTable(table))
                return false;
            if (length < 1 || length > Tables[table].Host.Length)
                return board.Fail(Frodo.ErrorArgument, name + " galvo table " + table + " takes 1 to " + Tables[table].Host.Length + " entries");
            Tables[table].Length = length;
            return true;
        }

        internal bool GetRepeatStart(uint table, ref uint index)
        {
            if (!CheckTable(table))
                return false;
            index = Tables[table].RepeatStart;
            return true;
        }

        internal bool SetRepeatStart(uint table, uint index)
        {
            if (!CheckTable(table))
                return false;
            if (index >= Tables[table].Length)
                return board.Fail(Frodo.ErrorArgument, "Repeat start index " + index + " is past the end of " + name + " galvo table " + table);
            Tables[table].RepeatStart = index;
            return true;
        }

        internal bool SetNumExecutions(uint number)
        {
            if (number < 1)
                return board.Fail(Frodo.ErrorArgument, "Number of executions must be at least 1");
            NumExecutions = number;
            return true;
        }

        bool CheckEntry(uint table, uint index)
        {
            if (!CheckTable(table))
                return false;
            return index < Tables[table].Length || board.Fail(Frodo.ErrorArgument, "Entry " + index + " is past the end of " + name + " galvo table " + table);
        }

        internal bool GetEntry(uint table, uint index, ref T entry)
        {
            if (!CheckEntry(table, index))
                return false;
            entry = Tables[table].Host[index];
            return true;
        }

        internal bool SetEntry(uint table, uint index, T entry)
        {
            if (!CheckEntry(table, index))
                return false;
            Tables[table].Host[index] = entry;
            return true;
        }

        internal bool Upload(uint table)
        {
            if (!CheckTable(table))
                return false;
            Table t = Tables[table];
            T[] copy = new T[t.Length];
            Array.Copy(t.Host, copy, copy.Length);
            List<int> slices = new List<int>();
            for (int i = 0; i < copy.Length; i++)
                if (copy[i].StartOfFrame)
                    slices.Add(i);
            t.BoardSlices = slices.ToArray();
            t.BoardRepeatStart = t.RepeatStart;
            t.Board = copy;
            return true;
        }

        /// <summary>Text file: "length N", "repeat N", then one entry a line.</summary>
        internal bool Save(string path, uint table)
        {
            if (!CheckTable(table))
                return false;
            Table t = Tables[table];
            List<string> lines = new List<string> { "length " + t.Length, "repeat " + t.RepeatStart };
            for (int i = 0; i < t.Length; i++)
                lines.Add(t.Host[i].Format());
            try
            {
                File.WriteAllLines(path, lines);
                return true;
            }
            catch (Exception e)
            {
                return board.Fail(Frodo.ErrorFile, "Cannot save galvo table to '" + path + "': " + e.Message);
            }
        }

        internal bool Load(string path, uint table)
        {
            if (!CheckTable(table))
                return false;
            Table t = Tables[table];
            T[] entries;
            uint length, repeat;
            try
            {
                string[] lines = File.ReadAllLines(path);
                length = uint.Parse(lines[0].Split(' ')[1]);
                repeat = uint.Parse(lines[1].Split(' ')[1]);
                if (!lines[0].StartsWith("length ") || !lines[1].StartsWith("repeat ") || lines.Length != length + 2 || length < 1 || length > t.Host.Length || repeat >= length)
                    throw new FormatException("not a galvo table of at most " + t.Host.Length + " entries");
                entries = new T[length];
                for (int i = 0; i < length; i++)
                    entries[i] = default(T).Parse(lines[i + 2].Split(' '));
            }
            catch (Exception e)
            {
                return board.Fail(Frodo.ErrorFile, "Cannot load galvo table from '" + path + "': " + e.Message);
            }
            Array.Copy(entries, t.Host, length);
            t.Length = length;
            t.RepeatStart = repeat;
            return true;
        }

        internal bool SetPeriod(ushort period)
        {
            if (period < 1)
                return board.Fail(Frodo.ErrorArgument, "Line trigger period must be at least 1");
            Period = period;
            return true;
        }

        internal bool SetMethod(ushort method)
        {
            if (method > 1)
                return board.Fail(Frodo.ErrorArgument, "Line trigger method is 0 or 1");
            Method = method;
            return true;
        }

        /// <summary>Number of start-of-frame entries of a table.</summary>
        internal bool GetSlices(uint table, ref uint slices)
        {
            if (!CheckTable(table))
                return false;
            Table t = Tables[table];
            slices = 0;
            for (int i = 0; i < t.Length; i++)
                if (t.Host[i].StartOfFrame)
                    slices++;
            return true;
        }

        /// <summary>Slice of an entry of a table's board copy: start-of-frame entries at or before it, less one.</summary>
        internal int SliceOf(Table table, int index)
        {
            int found = Array.BinarySearch(table.BoardSlices, index);
            return found >= 0 ? found : ~found - 1;
        }

        /// <summary>
        /// Lead-in: samples from the default position (plus offset) to the first entry of the
        /// active table; lead-out: from its last entry back. One sample per 1024 steps of distance,
        /// as fractions of full scale.
        /// </summary>
        internal double[] Lead(bool leadIn)
        {
            T[] entries = Tables[Active].Board;
            double rest = Math.Max(0, Math.Min(65535, DefaultPosition + Offset));
            double table = entries.Length == 0 ? rest : entries[leadIn ? 0 : entries.Length - 1].Position;
            double from = leadIn ? rest : table, to = leadIn ? table : rest;
            int count = 1 + (int)Math.Ceiling(Math.Abs(to - from) / 1024);
            double[] samples = new double[count];
            for (int i = 0; i < count; i++)
                samples[i] = (count == 1 ? from : from + (to - from) * i / (count - 1)) / 65535;
            return samples;
        }

        internal bool GetLeadLength(bool leadIn, ref uint length)
        {
            length = (uint)Lead(leadIn).Length;
            return true;
        }

        internal bool GetLeadData(bool leadIn, double[] data)
        {
            double[] samples = Lead(leadIn);
            if (data == null || data.Length < samples.Length)
                return board.Fail(Frodo.ErrorArgument, "Lead data buffer holds fewer than " + samples.Length + " samples");
            samples.CopyTo(data, 0);
            return true;
        }

        public uint LinePeriod { get { return Period; } }

        public bool Ready { get { return Tables[Active].Board.Length > 0; } }

        /// <summary>A table switch takes effect at the start of a frame, from the table's first entry.</summary>
        public int FrameStart()
        {
            Table[] tables = Tables;
            if (ScanTable != Active || ScanTable >= tables.Length)
            {
                ScanTable = (int)Active;
                ScanIndex = 0;
            }
            return SliceOf(tables[ScanTable], ScanIndex);
        }

        public ushort NextLine()
        {
            Table t = Tables[ScanTable];
            T[] entries = t.Board;
            if (entries.Length == 0)
                return 0;
            int index = ScanIndex < entries.Length ? ScanIndex : 0;
            int next = index + 1 < entries.Length ? index + 1 : t.BoardRepeatStart < entries.Length ? (int)t.BoardRepeatStart : 0;
            ScanIndex = Redirect == null ? next : Redirect(index, next);
            return entries[index].Position;
        }

        /// <summary>Sends the scan back to entry 0.</summary>
        internal bool ResetScanIndex()
        {
            ScanIndex = 0;
            return true;
        }
    }
}
