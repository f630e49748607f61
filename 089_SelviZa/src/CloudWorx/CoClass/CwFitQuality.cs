/*
 * Immutable record of a fit outcome: a success flag, a standard deviation and a point count, all
 * fixed at construction.
 */
using System;
using SelviZa.CloudWorx.Interface;
using System.Runtime.InteropServices;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// Describes the quality/accuracy of the fit
	/// </summary>
	[ClassInterface( ClassInterfaceType.None )]
   [ComDefaultInterface( typeof( ICwFitQuality ) )]
   public class CwFitQuality : ICwFitQuality
   {
      private readonly Boolean _Successful;
      private readonly Double _StdDeviation;
      private readonly Int32 _NumberPoints;

      public CwFitQuality( Boolean success, Double deviation, Int32 numPoints )
      {
         _Successful = success;
         _StdDeviation = deviation;
         _NumberPoints = numPoints;
      }
      /// <summary>
      /// Shortcut for a successful result whose point count is 0.
      /// </summary>
      public CwFitQuality( Double deviation )
      {
         _Successful = true;
         _StdDeviation = deviation;
         _NumberPoints = 0;
      }

      public Boolean Successful { get { return _Successful; } }
      public Double StdDeviation { get { return _StdDeviation; } }
      public Int32 NumberPoints { get { return _NumberPoints; } }
   }
}
