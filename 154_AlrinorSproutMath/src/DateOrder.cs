/*
 * Names the order in which the day, month and year parts of a date appear.
 */
using System;

namespace Alrinor.Sprout.Math
{
    public enum DateOrder
    {
        DayMonthYear,
        YearMonthDay,
        YearDayMonth,
        MonthDayYear
    }
}
