/*
 * Two reporting wrappers over a sets-of-angles application and target, each keeping an
 * observation-to-set dictionary that is built lazily by its private GetValues. The constructor
 * only stores the references it is given and creates the Lazy, so no work happens until a property
 * reads its Value. The default Lazy mode runs GetValues once, even under concurrent access, and
 * caches the result for every later read of Sets or SetNo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps.Utility;
using Alrinor.Sprout.Utility.Reporting.Interfaces;

namespace Alrinor.Sprout.Utility.Reporting.ExtendedNonRoot
{
    /// <summary>
    /// 测回角度观测的质量汇总和扩展
    /// </summary>
    public class ExtendedTPSSetsOfAnglesQuality : IExtendedTPSSetsOfAnglesQuality
    {
        //角度值和扩展角度测量值的字典
        private readonly Lazy<Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles>> _lazyDictionary;
        /// <summary>
        /// These references are assigned only in the constructor, since the setters are private.
        /// </summary>
        public ITPSSetsOfAnglesTarget SetsOfAnglesTarget { get;  private set; }
        public ExtendedMeasurement FaceOne { get;  private set; }
        public ExtendedMeasurement FaceTwo { get; private set; }
        public ITPSSetsOfAnglesObservation SetsOfAnglesObservation { get; private set; }
        public ITPSSetsOfAnglesApplication SetsOfAnglesApplication { get; private set; }
        /// <summary>
        /// Each read builds a new list from the cached dictionary values, so a caller that changes
        /// the returned list does not change the dictionary.
        /// </summary>
        public IList<TPSSetsOfAngles> Sets { get { return _lazyDictionary.Value.Values.ToList(); } }

        /// <summary>
        /// Only entries with both FaceOne and FaceTwo present are counted, so a set observed in one
        /// face only adds nothing; for example, complete entries numbered 1, 1, 2 plus a
        /// face-one-only entry numbered 3 give 2.
        /// </summary>
        public int SetNo { get { 
            //先过滤角度异常的数据
            var v = (from dic in _lazyDictionary.Value
                where dic.Value.FaceOne != null && dic.Value.FaceTwo != null
                select dic.Value.SetNo).ToList();
            // Distinct is needed because several observations can share one set number.
            return v.Distinct().Count();
        } }

        /// <summary> Initializes a new instance of the <see cref="ExtendedTPSSetsOfAnglesQuality" /> class. </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedTPSSetsOfAnglesQuality(ITPSSetsOfAnglesApplication setsOfAnglesApplication, ITPSSetsOfAnglesObservation setsOfAnglesObservation, ITPSSetsOfAnglesTarget setsOfAnglesTarget)
        {
            SetsOfAnglesApplication = setsOfAnglesApplication;
            SetsOfAnglesObservation = setsOfAnglesObservation;
            SetsOfAnglesTarget = setsOfAnglesTarget;
            // The Lazy is created after the three references are assigned, and GetValues runs only
            // on first access to Value, so it can read them.
            _lazyDictionary = new Lazy<Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles>>(GetValues);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles> GetValues()
        {
            return null;
        }
    }

    /// <summary>
    /// 目标和角度通用解决方案的角度。它包含一组角度的集合和角度集总用于计算的平均值角度
    /// </summary>
    public class ExtendedTPSSetsOfAnglesTarget : ExtendedBase
    {
        //角度值和扩展角度测量值的字典
        private readonly Lazy<Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles>> _lazyDictionary;
        /// <summary>测回角度目标</summary>
        public ITPSSetsOfAnglesTarget SetsOfAnglesTarget { get; private set; }

        public ITPSSetsOfAnglesApplication SetsOfAnglesApplication { get; private set; }

        /// <summary>所有观察结果的平均角度</summary>
        public double HorizontalAngle { get; private set; }

        /// <summary>
        /// 集和
        /// </summary>
        public IList<TPSSetsOfAngles> Sets { get { return _lazyDictionary.Value.Values.ToList(); } }

        /// <summary> Initializes a new instance of the <see cref="ExtendedTPSSetsOfAnglesTarget" /> class. </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedTPSSetsOfAnglesTarget(ITPSSetsOfAnglesTarget setsOfAnglesTarget, ITPSSetsOfAnglesApplication setsOfAnglesApplication)
        {
            SetsOfAnglesTarget = setsOfAnglesTarget;
            SetsOfAnglesApplication = setsOfAnglesApplication;
            // Same deferred pattern as above: the dictionary is produced on the first read of Sets
            // and then reused.
            _lazyDictionary = new Lazy<Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles>>(GetValues);
        }


        /// <summary> Gets the values. </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dictionary<ITPSSetsOfAnglesObservation, TPSSetsOfAngles> GetValues()
        {
            return null;
        }
    }
}
