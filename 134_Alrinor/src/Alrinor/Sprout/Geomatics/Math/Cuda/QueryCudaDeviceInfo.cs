/*
 * Holds a process-wide, one-time native cuewInit call, so that later device queries can reuse its
 * cached status code.
 */
namespace Alrinor.Sprout.Geomatics.Math.Cuda {
   using System;
   using System.Runtime.InteropServices;

   using NLog;

   using Alrinor.Sprout.Geomatics.Contracts.Math.Cuda;
   using Alrinor.Sprout.Foundation.Geosynthesis.Math.Cuda;

   public sealed partial class QueryCudaDeviceInfo : IQueryCudaDeviceInfo {
      /// <summary>
      /// The first call runs cuewInit and stores its status code. Later calls reuse that code
      /// without calling it again, and they report success only when it is 0.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      private static bool InitIfRequired() {
         if (cuewInitResult == Int32.MinValue) {
            cuewInitResult = NativeMethods.cuewInit(1u);
         }
         return cuewInitResult == 0;
      }

      public QueryCudaDeviceInfo() {
         
      }

      /// <summary>
      /// Int32.MinValue marks that cuewInit has not run yet. Once it has run, this holds whatever
      /// status code it returned.
      /// </summary>
      private static int cuewInitResult = Int32.MinValue;
      private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
   }
}
