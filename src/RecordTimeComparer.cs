/*
 * Orders records by Timestamp only, earlier first; equal times compare as zero.
 */
using System;
using System.Collections.Generic;

public sealed class RecordTimeComparer : IComparer<Record>
{
    public int Compare(Record left, Record right)
    {
        return left.Timestamp.CompareTo(right.Timestamp);
    }
}
