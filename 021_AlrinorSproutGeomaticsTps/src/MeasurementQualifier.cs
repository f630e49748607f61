using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.Tps
{
  /// <summary>
  /// Represents an instance of a measurement qualifier.
  /// </summary>
  public struct MeasurementQualifier
  {
    /// <summary>
    /// All flags default to false, so default(MeasurementQualifier) reports no flags and IsValid
    /// false.
    /// </summary>
    private bool _isHzFaceDifferenceFlagged;
    private bool _isVFaceDifferenceFlagged;
    private bool _isSlDistFaceDifferenceFlagged;
    private bool _isFaceOneHzResidualFlagged;
    private bool _isFaceOneVResidualFlagged;
    private bool _isFaceOneSlDistResidualFlagged;
    private bool _isFaceTwoHzResidualFlagged;
    private bool _isFaceTwoVResidualFlagged;
    private bool _isFaceTwoSlDistResidualFlagged;
    private bool _isValid;

    /// <summary>
    /// Gets a value indicating whether this instance has a flagged horizontal face difference.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is horizontal face difference flagged; otherwise, <c>false</c>.
    /// </value>
    public bool IsHzFaceDifferenceFlagged
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _isHzFaceDifferenceFlagged; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _isHzFaceDifferenceFlagged = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has a flagged vertical face difference.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is vertical face difference flagged; otherwise, <c>false</c>.
    /// </value>
    public bool IsVFaceDifferenceFlagged
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _isVFaceDifferenceFlagged; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _isVFaceDifferenceFlagged = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has a flagged slope distance face difference.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is slope distance face difference flagged; otherwise, <c>false</c>.
    /// </value>
    public bool IsSlDistFaceDifferenceFlagged
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _isSlDistFaceDifferenceFlagged; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _isSlDistFaceDifferenceFlagged = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has a flagged horizontal face one residual.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is face one Hz residual flagged; otherwise, <c>false</c>.
    /// </value>
    public bool IsFaceOneHzResidualFlagged
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _isFaceOneHzResidualFlagged; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _isFaceOneHzResidualFlagged = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has a flagged vertical face one residual.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is face one V residual flagged; otherwise, <c>false</c>.
    /// </value>
    public bool IsFaceOneVResidualFlagged
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _isFaceOneVResidualFlagged; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _isFaceOneVResidualFlagged = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has a flagged slope distance face one residual.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is face one slo dist residual flagged; otherwise, <c>false</c>.
    /// </value>
    public bool IsFaceOneSlDistResidualFlagged
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _isFaceOneSlDistResidualFlagged; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _isFaceOneSlDistResidualFlagged = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has a flagged horizontal angle face two residual.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is face two Hz residual flagged; otherwise, <c>false</c>.
    /// </value>
    public bool IsFaceTwoHzResidualFlagged
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _isFaceTwoHzResidualFlagged; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _isFaceTwoHzResidualFlagged = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has a flagged vertical angle face two residual.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is face two V residual flagged; otherwise, <c>false</c>.
    /// </value>
    public bool IsFaceTwoVResidualFlagged
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _isFaceTwoVResidualFlagged; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _isFaceTwoVResidualFlagged = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has a flagged slope distance residual.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is face two slo dist residual flagged; otherwise, <c>false</c>.
    /// </value>
    public bool IsFaceTwoSlDistResidualFlagged
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _isFaceTwoSlDistResidualFlagged; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _isFaceTwoSlDistResidualFlagged = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is valid.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is valid; otherwise, <c>false</c>.
    /// </value>
    public bool IsValid
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _isValid; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _isValid = value; }
    }

    /// <summary>
    /// Implements the compare operator ==.
    /// </summary>
    /// <param name="first">The first <see cref="Alrinor.Sprout.Geomatics.Tps.MeasurementQualifier">MeasurementQualifier</see>.</param>
    /// <param name="second">The second <see cref="Alrinor.Sprout.Geomatics.Tps.MeasurementQualifier">MeasurementQualifier</see>.</param>
    /// <returns>True if measurement qualifiers are equal; otherwise false. </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator ==(MeasurementQualifier first, MeasurementQualifier second)
    {
      // The boxed argument is never null, so the result is Equals alone.
      return (false == object.ReferenceEquals(first, null)) && first.Equals(second);
    }

    /// <summary>
    /// Implements the compare operator !=.
    /// </summary>
    /// <param name="first">The first <see cref="Alrinor.Sprout.Geomatics.Tps.MeasurementQualifier">MeasurementQualifier</see>.</param>
    /// <param name="second">The second <see cref="Alrinor.Sprout.Geomatics.Tps.MeasurementQualifier">MeasurementQualifier</see>.</param>
    /// <returns>True if measurement qualifiers are not equal; otherwise false. </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool operator !=(MeasurementQualifier first, MeasurementQualifier second)
    {
      return false == first.Equals(second);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj)
    {
      if (false == (obj is MeasurementQualifier))
      {
        return false;
      }

      MeasurementQualifier other = (MeasurementQualifier)obj;
      // All ten flags take part, so two qualifiers differing in any one flag are unequal.
      return _isHzFaceDifferenceFlagged == other._isHzFaceDifferenceFlagged &&
        _isVFaceDifferenceFlagged == other._isVFaceDifferenceFlagged &&
        _isSlDistFaceDifferenceFlagged == other._isSlDistFaceDifferenceFlagged &&
        _isFaceOneHzResidualFlagged == other._isFaceOneHzResidualFlagged &&
        _isFaceOneVResidualFlagged == other._isFaceOneVResidualFlagged &&
        _isFaceOneSlDistResidualFlagged == other._isFaceOneSlDistResidualFlagged &&
        _isFaceTwoHzResidualFlagged == other._isFaceTwoHzResidualFlagged &&
        _isFaceTwoVResidualFlagged == other._isFaceTwoVResidualFlagged &&
        _isFaceTwoSlDistResidualFlagged == other._isFaceTwoSlDistResidualFlagged &&
        _isValid == other._isValid;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
      // Each flag takes one bit, with the first field highest. Ten flags fit in bits 9 to 0
      // without collision, so equal hashes imply equal qualifiers. For example, only _isValid set
      // gives 1, and only _isHzFaceDifferenceFlagged set gives 512.
      int hash = 0;
      hash = (hash << 1) | (_isHzFaceDifferenceFlagged ? 1 : 0);
      hash = (hash << 1) | (_isVFaceDifferenceFlagged ? 1 : 0);
      hash = (hash << 1) | (_isSlDistFaceDifferenceFlagged ? 1 : 0);
      hash = (hash << 1) | (_isFaceOneHzResidualFlagged ? 1 : 0);
      hash = (hash << 1) | (_isFaceOneVResidualFlagged ? 1 : 0);
      hash = (hash << 1) | (_isFaceOneSlDistResidualFlagged ? 1 : 0);
      hash = (hash << 1) | (_isFaceTwoHzResidualFlagged ? 1 : 0);
      hash = (hash << 1) | (_isFaceTwoVResidualFlagged ? 1 : 0);
      hash = (hash << 1) | (_isFaceTwoSlDistResidualFlagged ? 1 : 0);
      hash = (hash << 1) | (_isValid ? 1 : 0);
      return hash;
    }
  }
}
