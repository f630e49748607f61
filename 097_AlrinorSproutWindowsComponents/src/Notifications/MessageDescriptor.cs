/*
 * Holds a task dialog message's id, description, kind and result, and carries them through custom
 * runtime serialization. Writing goes through GetObjectData, which stores the four values under
 * fixed names. Reading is split in two: the private constructor the formatter calls only keeps the
 * SerializationInfo, and OnDeserialization later copies the values out through the property
 * setters and drops the stored info.
 */
using System;
using System.Runtime.Serialization;

using Alrinor.Sprout.Windows.UserControls.TaskDialog;

namespace Alrinor.Sprout.Windows.Components.Notifications
{
    [Serializable]
    internal sealed class MessageDescriptor : ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// Set only between the deserialization constructor and OnDeserialization and null at all
        /// other times; it is never part of the serialized state itself.
        /// </summary>
        [NonSerialized]
        private SerializationInfo info;

        private string description;

        private string id;

        private TaskDialogKind kind;

        private TaskDialogResult result;

        /// <summary>
        /// Called by the formatter when an instance is rebuilt; reading is deferred to
        /// OnDeserialization, so the fields keep their defaults until that callback runs.
        /// </summary>
        private MessageDescriptor(SerializationInfo info, StreamingContext context)
        {
            if(info == null)
            {
                throw new ArgumentNullException("info");
            }

            this.info = info;
        }

        public MessageDescriptor()
        {
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                if(description == value)
                {
                    return;
                }

                description = value;
            }
        }

        public string Id
        {
            get
            {
                return id;
            }

            set
            {
                if(id == value)
                {
                    return;
                }

                id = value;
            }
        }

        public TaskDialogKind Kind
        {
            get
            {
                return kind;
            }

            set
            {
                if(value == kind)
                {
                    return;
                }

                kind = value;
            }
        }

        public TaskDialogResult Result
        {
            get
            {
                return result;
            }

            set
            {
                if(value == result)
                {
                    return;
                }

                result = value;
            }
        }

        #region IDeserializationCallback Members

        /// <summary>
        /// Runs after the whole object graph is deserialized and expects info to have been stored
        /// by the private constructor, so it applies only to instances the formatter created.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            Id = info.GetString("Id");
            Description = info.GetString("Description");
            Result = (TaskDialogResult)info.GetValue("Result", typeof(TaskDialogResult));
            Kind = (TaskDialogKind)info.GetValue("Kind", typeof(TaskDialogKind));
            // The SerializationInfo is released once its values are copied, so the instance no
            // longer holds on to it.
            info = null;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// The keys written here are the same four that OnDeserialization reads back; renaming a
        /// key on one side breaks round-tripping. Enum values go in boxed and come back through
        /// GetValue with their type.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if(info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("Id", Id);
            info.AddValue("Result", Result);
            info.AddValue("Kind", Kind);
            info.AddValue("Description", Description);
        }

        #endregion
    }
}
