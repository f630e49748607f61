/*
 * Event data that carries only the Guid of a newly created job, taken from a JobInfo when the
 * object is built. The static constructor calls Serialization.RegisterEncoders before the type is
 * first used.
 */
namespace Alrinor.Sprout.Remoting.Jobs {
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public sealed class JobCreatedEventArgs : EventArgs {
        [DataMember(Name = "j")]
        private readonly Guid jobId;

        static JobCreatedEventArgs() {
            RegisterEncoders();
        }

        /// <summary>
        /// Rejects a null JobInfo with ArgumentNullException.
        /// </summary>
        internal JobCreatedEventArgs(JobInfo jobInfo) {
            if (jobInfo == null) {
                throw new ArgumentNullException("Ê\u0011ç\u0005Û\u0092A*З\u0003\u0004\u0011ž@G\u0081K1ä§\u0086\u008faÙ\u00110\u0013h\u0014õ&ï³ïÎkZ\aLÊa£\u008bÒNß¬®\u0099H\u0006\b±­'y\u0018¸\u008b");
            }

            // Only the id is copied. The JobInfo reference is not kept.
            jobId = jobInfo.Id;
        }

        public Guid JobId {
            get {
                return jobId;
            }
        }

        internal static void RegisterEncoders() {
            Serialization.RegisterEncoders();
        }
    }
}
