/*
 * Holds a job's tracked status (elapsed time, progress, start time and state) in serializable
 * fields with short DataMember names, exposed through plain get/set properties. Equality compares
 * these four values against any IJobStatus, and the hash mixes the same four values so that equal
 * JobStatus instances hash alike.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting.Jobs {
  /// <summary>
  /// Defines a track of the status of a job.
  /// </summary>
  [Serializable]
  public sealed class JobStatus : IJobStatus, IEquatable<IJobStatus> {
    [DataMember(Name = "e")]
    private TimeSpan elapsed;
    [DataMember(Name = "p")]
    private float progress;
    [DataMember(Name = "t")]
    private DateTime started;
    [DataMember(Name = "s")]
    private JobState state;

    /// <inheritdoc />
    public TimeSpan Elapsed {
      get { return elapsed; }
      set {
        elapsed = value;
      }
    }
    /// <inheritdoc />
    public float Progress {
      get { return progress; }
      set {
        progress = value;
      }
    }
    /// <inheritdoc />
    public DateTime Started {
      get { return started; }
      set {
        started = value;
      }
    }
    /// <inheritdoc />
    public JobState State {
      get { return state; }
      set {
        state = value;
      }
    }

    /// <inheritdoc />
    public bool Equals(IJobStatus other) {
      if (ReferenceEquals(this , other))
        return true;
      if (other == null)
        return false;
      // Reads the other side through interface properties, so a different IJobStatus
      // implementation holding the same four values counts as equal.
      return elapsed.Equals(other.Elapsed) &&
             progress.Equals(other.Progress) &&
             started.Equals(other.Started) &&
             state == other.State;
    }

    /// <inheritdoc />
    public override bool Equals(object obj) {
      // Objects that are not IJobStatus become null through the cast and compare unequal.
      return Equals(obj as IJobStatus);
    }

    /// <inheritdoc />
    public override int GetHashCode() {
      // Unchecked lets the multiplications wrap on overflow instead of throwing in a checked
      // build.
      unchecked {
        var hashCode = elapsed.GetHashCode();
        hashCode *= 17; // Seems odd, but contemplate there are more attributes with their own hash codes on the way ...
        hashCode ^= progress.GetHashCode();
        hashCode *= 31; // Ditto ...
        hashCode ^= started.GetHashCode();
        hashCode *= 397; // Ditto ...
        hashCode ^= (int)state;
        return hashCode;
      }
    }
  }
}
