/*
 * Wraps a caller-supplied list of image metadata records so it can serve both as an indexable list
 * of images and as a collection of time-bearing items. Indexing, counting, searching, inserting
 * and removing pass straight through to the Images list. GetGroups picks out, from a list of
 * groups, those whose first image has a given camera model. Sort swaps Images for a new list
 * ordered by UTC capture time, and RemoveMatched drops images already flagged as matched, so a
 * caller can sort a group and then prune it.
 */
using EVRILIX.UAV.RawDataReader;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EVRILIX.UAV.MetaData
{
    public class ImageGroup : ICollection<ITimeInfo>, System.Collections.Generic.IEnumerable<ITimeInfo>, System.Collections.IEnumerable, IList<ImageInformation>, ICollection<ImageInformation>, System.Collections.Generic.IEnumerable<ImageInformation>
    {
        /// <summary>
        /// The list is kept by reference, not copied, so the caller's list and this group see the
        /// same inserts and removals until Sort replaces Images with a new list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageGroup(System.Collections.Generic.List<ImageInformation> imgs)
        {
            this.Images = imgs;
        }

        public ImageInformation this[int index] { [MethodImpl(MethodImplOptions.NoInlining)] get { return Images[index]; } [MethodImpl(MethodImplOptions.NoInlining)] set { Images[index] = value; } }

        public System.Collections.Generic.List<ImageInformation> Images { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.Images.Count; } }

        public bool IsReadOnly { [MethodImpl(MethodImplOptions.NoInlining)] get { throw new NotImplementedException(); } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Collections.Generic.List<ImageGroup> GetGroups(ref System.Collections.Generic.List<ImageGroup> groups, string cameraModel)
        {
            // Groups are matched on the first photo's camera model only, so an empty group never
            // matches and a group with mixed models is judged by its first entry.
            if (groups.Any()) return groups.Where<ImageGroup>((Func<ImageGroup, bool>)(x => x.Images.Any<ImageInformation>() && x.Images.First<ImageInformation>().CameraModel == cameraModel)).ToList<ImageGroup>();
            // An empty input gives null, while a non-empty input with no matching model gives an
            // empty list, so callers must check for both; the ref parameter is only read and never
            // reassigned.
            return (System.Collections.Generic.List<ImageGroup>)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(ImageInformation item)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(ITimeInfo item)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(ImageInformation item)
        {
            return this.Images.Contains(item);
        }

        /// <summary>
        /// The images are viewed as ITimeInfo and searched with default equality, which here means
        /// reference identity because ImageInformation does not override Equals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(ITimeInfo item)
        {
            return this.Images.Contains(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(ImageInformation[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(ITimeInfo[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<ImageInformation> GetEnumerator()
        {
            return (IEnumerator<ImageInformation>)this.Images.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(ImageInformation item)
        {
            return this.Images.IndexOf(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, ImageInformation item)
        {
            this.Images.Insert(index, item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(ImageInformation item)
        {
            return this.Images.Remove(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(ITimeInfo item)
        {
            throw new NotImplementedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            this.Images.RemoveAt(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (System.Collections.IEnumerator)this.Images.GetEnumerator();
        }

        /// <summary>
        /// The same list enumerator serves the ITimeInfo view, which works because ImageInformation
        /// implements ITimeInfo and the generic enumerator interface is covariant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.Generic.IEnumerator<ITimeInfo> System.Collections.Generic.IEnumerable<ITimeInfo>.GetEnumerator()
        {
            return (System.Collections.Generic.IEnumerator<ITimeInfo>)this.Images.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveMatched()
        {
            // RemoveAll keeps the same list object, so any outside reference to Images stays in
            // step with the group.
            this.Images.RemoveAll((Predicate<ImageInformation>)(x => x.Matched));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Sort()
        {
            // OrderBy is stable, so images with equal times keep their relative order, and images
            // with no UTC time sort ahead of all timed ones; for example, times [10:05, null,
            // 10:01] become [null, 10:01, 10:05].
            this.Images = this.Images.OrderBy<ImageInformation, DateTime?>((Func<ImageInformation, DateTime?>)(x => x.ImageUtcTime)).ToList<ImageInformation>();
        }
    }
}
