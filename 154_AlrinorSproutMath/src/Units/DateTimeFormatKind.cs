/*
 * Chooses whether a value shows date and time, date only, time only, or local time.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Math.Units
{
    public enum DateTimeFormatKind
    {
        DateTime,
        Date,
        Time,
        LocalTime
    }
}
