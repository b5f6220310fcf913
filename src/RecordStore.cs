/*
 * Keeps one static list for the whole process, and Record.Store appends each stored record to it.
 */
using System.Collections.Generic;

public sealed class RecordStore
{
    public static List<Record> Records = new List<Record>();
}
