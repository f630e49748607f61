/*
 * Export helper that takes its file location from a ListAntFileBase and requires a data context.
 * It snaps a requested azimuth step to the nearest value in a fixed table and forwards angle
 * conversions to the unit extension methods. With true, disposal marks the object disposed and
 * then runs the base disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NLog;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.ListAnt
{
    internal sealed class ListAntExport : ListAntFileBase
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The supported azimuth steps, from 10 through 360 in steps of 10;
        /// GetSupportedAzimuthInterval picks its result from this table.
        /// </summary>
        private static double[] azimuthValues = new double[]
        {
            10.0,
            20.0,
            30.0,
            40.0,
            50.0,
            60.0,
            70.0,
            80.0,
            90.0,
            100.0,
            110.0,
            120.0,
            130.0,
            140.0,
            150.0,
            160.0,
            170.0,
            180.0,
            190.0,
            200.0,
            210.0,
            220.0,
            230.0,
            240.0,
            250.0,
            260.0,
            270.0,
            280.0,
            290.0,
            300.0,
            310.0,
            320.0,
            330.0,
            340.0,
            350.0,
            360.0
        };

        private readonly DataContext context;

        private void MarkDisposed()
        {
            this.disposed = true;
        }

        private void DisposeBase()
        {
            base.Dispose();
        }

        /// <summary>
        /// The context is stored before the null check. If the check throws, the finally block
        /// disposes the base with true, marking this object disposed, and the exception still
        /// propagates.
        /// </summary>
        public ListAntExport(DataContext context, ListAntFileBase listAntFileBase) : base(listAntFileBase)
        {
            this.context = context;
            bool flag = false;
            try
            {
                if (context == null)
                {
                    throw new ArgumentNullException("context");
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Finds the nearest table value, and a tie keeps the smaller entry because the comparison
        /// is strict. For example, 14 gives 10, 15 is 5 away from both 10 and 20 and gives 10, and
        /// 400 gives 360. An input more than 360 away from every entry, such as -400, keeps the
        /// starting value 360.
        /// </summary>
        private double GetSupportedAzimuthInterval(double azimuthInterval)
        {
            double minDifference = 360.0;
            double result = 360.0;
            var array = ListAntExport.azimuthValues;
            for (int i = 0; i < array.Length; i++)
            {
                double num = array[i];
                double num2 = System.Math.Abs(num - azimuthInterval);
                if (minDifference > num2)
                {
                    minDifference = num2;
                    result = num;
                }
            }
            return result;
        }

        /// <summary>
        /// Both helpers only forward to the AngularUnit extension methods on double.
        /// </summary>
        private static double ToRawAngleInUnit(double value, AngularUnit angularUnit)
        {
            return value.ToRawAngleInUnit(angularUnit);
        }

        private static double ToAngleInUnit(double value, AngularUnit angularUnit)
        {
            return value.ToAngleInUnit(angularUnit);
        }

        /// <summary>
        /// With true, the object marks itself disposed and then lets the base do the same in
        /// finally.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                try
                {
                    this.MarkDisposed();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.DisposeBase();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
