/*
 * Connects to an external bubble viewer through a COM viewport object, opens and closes it on a
 * scan world or key plan, and polls it for text messages. AllParser reads one message at a time
 * and offers it to the callback sink first. Otherwise it picks a parser by the message's
 * two-letter prefix; each parser splits the rest into invariant-culture numbers and passes the
 * values to a Synch method. Those methods map coordinates from the shown scan world's frame into
 * the master frame through ScanWorld2Master and forward them to the sink. The scan-world transform
 * is shared state, set by OpenBubbleViewer and by SW messages, so an SW message changes how every
 * later point, camera and limit box is mapped. Init must have produced a viewport before polling
 * does anything, and Done or Dispose closes and releases it.
 */
namespace SelviZa.CloudWorx.Cyclone
{
    using System;
    using System.Collections.Generic;
    using LinearAlgebra;
    using Com;
    using System.Runtime.InteropServices;
    using CycloneModel.Core;
    using System.Globalization;
    using EvraVan;


    /// <summary>
    /// This class sets up communication with TruSpace via the IBubbleViewer..
    /// </summary>
    public class CmTruSpaceSetup : CmDisposable
    {
        /// <summary>
        /// Owning project; supplies the unit scale, the scan-world list and the model-space view
        /// used when opening the viewer.
        /// </summary>
        readonly CmProject _Owner;

        ///<summary>The owning project.</summary>
        public CmProject Owner { get { return _Owner; } }

        /// <summary>
        /// May stay null; the Synch methods then only log and drop the parsed data. It can only be
        /// set from outside, never read.
        /// </summary>
        ICmTruSpaceSink _TruSpaceCallback;

        ///<summary>Sink for callbacks from TruSpace.</summary>
        public ICmTruSpaceSink TruSpaceCallback
        {
            set { this._TruSpaceCallback = value; }
        }

        /// <summary>
        /// Rigid transform from the scan world currently shown in the viewer to CAD space, used by
        /// ScanWorld2Master. It is replaced by OpenBubbleViewer and by SyncScanWorld.
        /// </summary>
        CmRigidTxf _BVScanWorldToCadTxf;
        /// <summary>
        /// Reference of the scan world the viewer is showing; handed to OpenEx when the viewer is
        /// launched.
        /// </summary>
        CmDbRef _BVScanWorldRef;

        /// <summary>
        /// Looked up afresh on every access through the owner's point view manager for its
        /// model-space view.
        /// </summary>
        CmDbRef ModelSpaceRef { get { return Owner.PointViewManagers.GetPointViewMgr(Owner.ModelSpaceViewRef).ModelSpaceRef; } }

        /// <summary>
        /// COM viewport; null until Init connects and again after Done. Most members check it for
        /// null before use.
        /// </summary>
        EvraVan.ICyBubbleViewport _IBubbleViewport;


        bool _Disposed = false;
        /// <summary>
        /// A second call is a no-op because of the flag. When called with isDisposing false, the
        /// viewport is neither closed nor released.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (_Disposed) return;
            _Disposed = true;
            if (isDisposing)
            {
                Done();
            }
        }

        ///<summary>Creates a new instance of CmTruSpaceSetup.</summary>
        public CmTruSpaceSetup(CmProject owner)
        {
            this._Owner = owner;
            this._TruSpaceCallback = null;
            // Starts with a default transform so ScanWorld2Master has a non-null transform before
            // any scan world is chosen.
            this._BVScanWorldToCadTxf = new CmRigidTxf();
        }

        ///<summary>Initialize TruSpaceSetup.  Launch TruSpace.</summary>
        public void Init()
        {
            if (_IBubbleViewport == null)
            {
                // Init is lazy and repeats the request on later calls if this one returned null.
                // Callers that use _IBubbleViewport right after it check it for null first.
                _IBubbleViewport = (EvraVan.ICyBubbleViewport)CmCycloneCom.SessionUtils.GetMgr(10);
                // A failed connection is only logged; no exception leaves Init, so callers must
                // test _IBubbleViewport themselves.
                if (_IBubbleViewport == null)
                    CmLog.WriteLine2("Connection to TruSpace failed.");
            }
        }

        ///<summary>Disconnect from TruSpace.</summary>
        public void Done()
        {
            if (_IBubbleViewport != null)
            {
                // Close comes before ReleaseComObject because the object can't be used after
                // release; nulling the field lets a later Init reconnect and makes a repeated Done
                // harmless.
                _IBubbleViewport.Close();
                Marshal.ReleaseComObject(_IBubbleViewport);
                _IBubbleViewport = null;
            }
        }


        /// <summary>
        /// Formatting helpers for log lines only; string.Format without a provider uses the current
        /// culture, unlike the invariant-culture parsing below.
        /// </summary>
        static string StringOf(Point3D point)
        {
            return string.Format("Point3D[{0:g}, {1:g}, {2:g}]", point.X, point.Y, point.Z);
        }
        static string StringOf(Vector3D point)
        {
            return string.Format("Vector3D[{0:g}, {1:g}, {2:g}]", point.X, point.Y, point.Z);
        }

        /// <summary>
        /// Message kinds by two-letter prefix. The numbers only matter inside this class. FS, FP
        /// and FE are recognised but AllParser has no case for them, so they end up logged as
        /// unparsed and reported as 1.
        /// </summary>
        const int MESSAGE_NO = 0;
        const int MESSAGE_PT = 1;
        const int MESSAGE_PC = 2;
        const int MESSAGE_CA = 3;
        const int MESSAGE_FS = 4;
        const int MESSAGE_FP = 5;
        const int MESSAGE_FE = 6;
        const int MESSAGE_SW = 7;
        const int MESSAGE_PE = 8;
        const int MESSAGE_LB = 9;

        /// <summary>
        /// Compares only the first two characters, ignoring case, so "ca..." and "CA..." both give
        /// MESSAGE_CA. The prefixes are all distinct, so the order of tests doesn't change the
        /// result. A one-character message matches none of them and falls to MESSAGE_NO.
        /// </summary>
        static int GetBVMessageType(string message)
        {
            if (string.IsNullOrEmpty(message))
                return MESSAGE_NO;
            else if (string.Compare(message, 0, "PT", 0, 2, true) == 0)
                return MESSAGE_PT;
            else if (string.Compare(message, 0, "PC", 0, 2, true) == 0)
                return MESSAGE_PC;
            else if (string.Compare(message, 0, "PE", 0, 2, true) == 0)
                return MESSAGE_PE;
            else if (string.Compare(message, 0, "CA", 0, 2, true) == 0)
                return MESSAGE_CA;
            else if (string.Compare(message, 0, "SW", 0, 2, true) == 0)
                return MESSAGE_SW;
            else if (string.Compare(message, 0, "LB", 0, 2, true) == 0)
                return MESSAGE_LB;
            else if (string.Compare(message, 0, "FS", 0, 2, true) == 0)
                return MESSAGE_FS;
            else if (string.Compare(message, 0, "FP", 0, 2, true) == 0)
                return MESSAGE_FP;
            else if (string.Compare(message, 0, "FE", 0, 2, true) == 0)
                return MESSAGE_FE;
            return MESSAGE_NO;   // unknown message type
        }

        /// <summary>
        /// Accepts PT and PC messages, so it can also read the first three fields of a pick message
        /// as a plain point. Returns 1 when a point was parsed and forwarded, else 0.
        /// </summary>
        int ParseBVPoint(string message)
        {
            int type = GetBVMessageType(message);
            if (type != MESSAGE_PT && type != MESSAGE_PC)
                return 0;

            // Fields follow the prefix directly and are split on space, comma or tab. For example
            // "PT1.5,2,3" gives 1.5, 2 and 3. Consecutive separators yield empty fields, which
            // make Double.Parse throw; that is caught below and the method returns 0.
            string[] strdata = message.Substring(2).Split(new char[] { ' ', ',', '\t' });
            int onParams = strdata.Length;
            // One field is not enough. Two fields give a point with Z = 0, and any fields after
            // the third are ignored.
            if (onParams < 2)
                return 0;

            try
            {
                Point3D point = new Point3D();
                if (onParams == 2)
                {
                    point.X = Double.Parse(strdata[0], CultureInfo.InvariantCulture);
                    point.Y = Double.Parse(strdata[1], CultureInfo.InvariantCulture);
                    point.Z = 0.0;
                }
                else
                {
                    point.X = Double.Parse(strdata[0], CultureInfo.InvariantCulture);
                    point.Y = Double.Parse(strdata[1], CultureInfo.InvariantCulture);
                    point.Z = Double.Parse(strdata[2], CultureInfo.InvariantCulture);
                }
                CmLog.WriteLine2("Parsed point: {0}", StringOf(point));

                // Returns 1 even when no sink is set, since SynchDataPoint then only logs.
                SynchDataPoint(point);
                return 1;
            }
            catch (Exception ex)
            {
                string info = string.Format("Exception in ParseBVPoint({0})", message);
                CmLog.WriteException(info, ex);
            }
            return 0;
        }

        /// <summary>
        /// PT needs exactly two or three fields; any other count returns 0 without an error. PC
        /// needs at least seven: pick point, camera point and pick tolerance. With exactly twelve
        /// fields, the last five form the picked object's db ref, which is only logged and not
        /// forwarded.
        /// </summary>
        int ParseBVPickPoint(string message)
        {
            int type = GetBVMessageType(message);
            if (type != MESSAGE_PT && type != MESSAGE_PC)
                return 0;

            string[] strdata = message.Substring(2).Split(new char[] { ' ', ',', '\t' });
            int onParams = strdata.Length;

            if (type == MESSAGE_PT)
            {
                try
                {
                    if (onParams == 2)
                    {
                        Point3D point = new Point3D();
                        point.X = Double.Parse(strdata[0], CultureInfo.InvariantCulture);
                        point.Y = Double.Parse(strdata[1], CultureInfo.InvariantCulture);
                        point.Z = 0.0;
                        CmLog.WriteLine2("Parsed point: {0}", StringOf(point));

                        SynchDataPoint(point);
                        return 1;
                    }
                    else if (onParams == 3)
                    {
                        Point3D point = new Point3D();
                        point.X = Double.Parse(strdata[0], CultureInfo.InvariantCulture);
                        point.Y = Double.Parse(strdata[1], CultureInfo.InvariantCulture);
                        point.Z = Double.Parse(strdata[2], CultureInfo.InvariantCulture);
                        CmLog.WriteLine2("Parsed point: {0}", StringOf(point));

                        SynchDataPoint(point);
                        return 1;
                    }
                }
                catch (Exception ex)
                {
                    string info = string.Format("Exception in ParseBVPickPoint({0})", message);
                    CmLog.WriteException(info, ex);
                }
            }
            else if (type == MESSAGE_PC)
            {
                try
                {
                    if (onParams >= 7)
                    {
                        Point3D point = new Point3D();
                        point.X = Double.Parse(strdata[0], CultureInfo.InvariantCulture);
                        point.Y = Double.Parse(strdata[1], CultureInfo.InvariantCulture);
                        point.Z = Double.Parse(strdata[2], CultureInfo.InvariantCulture);
                        Point3D cameraPoint = new Point3D();
                        cameraPoint.X = Double.Parse(strdata[3], CultureInfo.InvariantCulture);
                        cameraPoint.Y = Double.Parse(strdata[4], CultureInfo.InvariantCulture);
                        cameraPoint.Z = Double.Parse(strdata[5], CultureInfo.InvariantCulture);
                        double pickTol = Double.Parse(strdata[6], CultureInfo.InvariantCulture);
                        // Stays default unless exactly twelve fields are present, so the log line
                        // prints the default ref for seven to eleven fields.
                        CmDbRef pickedObjRef = default(CmDbRef);
                        if (onParams == 12)
                        {
                            S_CyDbRef temp = new S_CyDbRef
                                {
                                    mLow = Int32.Parse(strdata[7], CultureInfo.InvariantCulture),
                                    mHigh = Int32.Parse(strdata[8], CultureInfo.InvariantCulture),
                                    mClsId = Int32.Parse(strdata[9], CultureInfo.InvariantCulture),
                                    mPtClsId = Int32.Parse(strdata[10], CultureInfo.InvariantCulture),
                                    mDbId = Int32.Parse(strdata[11], CultureInfo.InvariantCulture)
                                };
                            pickedObjRef = new CmDbRef(temp);
                        }

                        CmLog.WriteLine2("Parsed pick ray: {0} -> {1} @ {2} {3}",
                            StringOf(cameraPoint), StringOf(point), pickTol, pickedObjRef);

                        // Both points pass through ScanWorld2Master; the tolerance is passed on as
                        // parsed.
                        SynchPickPoint(point, cameraPoint, pickTol);
                        return 1;
                    }
                }
                catch (Exception ex)
                {
                    string info = string.Format("Exception in ParseBVPickPoint({0})", message);
                    CmLog.WriteException(info, ex);
                }
            }

            return 0;
        }

        /// <summary>
        /// SW carries exactly five integer fields that rebuild a db ref, e.g. "SW1,2,3,4,5". Any
        /// other count returns 0, and a non-integer field throws inside the try and also returns 0.
        /// </summary>
        int ParseSW(string message)
        {
            int type = GetBVMessageType(message);
            if (type != MESSAGE_SW)
                return 0;

            string[] strdata = message.Substring(2).Split(new char[] { ' ', ',', '\t' });
            int onParams = strdata.Length;

            try
            {
                if (onParams == 5) // 5 bits of a db ref
                {
                    CmDbRef scanWorldRef = new CmDbRef(
                        new S_CyDbRef() {
                            mLow = Int32.Parse(strdata[0], CultureInfo.InvariantCulture),
                            mHigh =Int32.Parse(strdata[1], CultureInfo.InvariantCulture),
                            mClsId = Int32.Parse(strdata[2], CultureInfo.InvariantCulture),
                            mPtClsId = Int32.Parse(strdata[3], CultureInfo.InvariantCulture),
                            mDbId = Int32.Parse(strdata[4], CultureInfo.InvariantCulture)

                    });
                    CmLog.WriteLine2("Parsed scanworld ref: {0}", scanWorldRef);

                    // From here on, points and cameras are mapped through the newly found scan
                    // world's transform.
                    SyncScanWorld(scanWorldRef);
                    return 1;
                }
            }
            catch (Exception ex)
            {
                string info = string.Format("Exception in ParseSW({0})", message);
                CmLog.WriteException(info, ex);
            }

            return 0;
        }

        /// <summary>
        /// CA takes seven fields (eye, target, field of view), with the up vector defaulting to the
        /// Z axis, or ten fields that include an explicit up vector before the field of view. Any
        /// other count returns 0.
        /// </summary>
        int ParseBVCamera(string message)
        {
            int type = GetBVMessageType(message);
            if (type != MESSAGE_CA)
                return 0;

            string[] strdata = message.Substring(2).Split(new char[] { ' ', ',', '\t' });
            int onParams = strdata.Length;
            if (onParams != 7 && onParams != 10)
                return 0;
            
            try
            {
                Point3D cameraPoint = new Point3D();
                cameraPoint.X = Double.Parse(strdata[0], CultureInfo.InvariantCulture);
                cameraPoint.Y = Double.Parse(strdata[1], CultureInfo.InvariantCulture);
                cameraPoint.Z = Double.Parse(strdata[2], CultureInfo.InvariantCulture);
                Point3D target = new Point3D();
                target.X = Double.Parse(strdata[3], CultureInfo.InvariantCulture);
                target.Y = Double.Parse(strdata[4], CultureInfo.InvariantCulture);
                target.Z = Double.Parse(strdata[5], CultureInfo.InvariantCulture);
                Vector3D upVec = new Vector3D();
                double fov;
                if (onParams == 10)
                {
                    upVec.X = Double.Parse(strdata[6], CultureInfo.InvariantCulture);
                    upVec.Y = Double.Parse(strdata[7], CultureInfo.InvariantCulture);
                    upVec.Z = Double.Parse(strdata[8], CultureInfo.InvariantCulture);
                    fov = Double.Parse(strdata[9], CultureInfo.InvariantCulture);
                }
                else
                {
                    upVec = Vector3D.ZAxis;
                    fov = Double.Parse(strdata[6], CultureInfo.InvariantCulture);
                }
                CmLog.WriteLine2("Parsed camera: {0} {1} {2} {3}",
                    StringOf(cameraPoint), StringOf(target), StringOf(upVec), fov);

                // The field of view passes through unchanged, while the positions and up vector
                // are mapped into the master frame.
                SynchViewPoint(cameraPoint, target, upVec, fov);
                return 1;
            }
            catch (Exception ex)
            {
                string info = string.Format("Exception in ParseBVCamera({0})", message);
                CmLog.WriteException(info, ex);
            }

            return 0;
        }

        /// <summary>
        /// PE has no fields; anything after the prefix is ignored and it always reports success.
        /// </summary>
        int ParsePointEnd(string message)
        {
            int type = GetBVMessageType(message);
            if (type != MESSAGE_PE)
                return 0;

            CmLog.WriteLine2("Parsed point end.");

            SyncPointEnd();
            return 1;
        }

        /// <summary>
        /// LB needs exactly four fields: centre X, Y, Z and a range. The range is scaled by the
        /// project scale only, with no rotation or offset.
        /// </summary>
        int ParseLimitBox(string message)
        {
            int type = GetBVMessageType(message);
            if (type != MESSAGE_LB)
                return 0;

            string[] strdata = message.Substring(2).Split(new char[] { ' ', ',', '\t' });
            int onParams = strdata.Length;

            try
            {
                if (onParams == 4)
                {
                    Point3D center = new Point3D();
                    center.X = Double.Parse(strdata[0], CultureInfo.InvariantCulture);
                    center.Y = Double.Parse(strdata[1], CultureInfo.InvariantCulture);
                    center.Z = Double.Parse(strdata[2], CultureInfo.InvariantCulture);
                    double range = Double.Parse(strdata[3], CultureInfo.InvariantCulture);
                    CmLog.WriteLine2("Parsed limit box: {0} - {1}", StringOf(center), range);

                    SyncLimitBox(center, range);
                    return 1;
                }
            }
            catch (Exception ex)
            {
                string info = string.Format("Exception in ParseLimitBox({0})", message);
                CmLog.WriteException(info, ex);
            }
            return 0;
        }

        /// <summary>
        /// Drains a run of queued camera messages so only the newest is parsed. With queue CA(a),
        /// CA(b), PT, message becomes b and PT stays queued. The loop stops at the first non-camera
        /// or empty peek. An exception is logged and ends the loop, keeping the last message read.
        /// Returns true if at least one message was consumed.
        /// </summary>
        bool GetLastBVCameraMessage(ref string message)
        {
            bool syncd = false;
            while (true)
            {
                try
                {
                    string nextMessage = _IBubbleViewport.PeekMessage();
                    if (GetBVMessageType(nextMessage) == MESSAGE_CA)
                    {
                        message = _IBubbleViewport.ReadMessage();
                        syncd = true;
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    CmLog.WriteException("Exception in TruSpaceSetup.GetLastBVCameraMessage.", ex);
                }
                break;
            }

            return syncd;
        }

        /// <summary>
        /// Virtual so derived classes can supply messages another way. Any exception is logged and
        /// turned into null, which AllParser treats as "no message".
        /// </summary>
        protected virtual string GuaranteeReadMessage()
        {
            try
            {
                return _IBubbleViewport.ReadMessage();
            }
            catch (Exception ex)
            {
                CmLog.WriteException("Exception in TruSpaceSetup.GuaranteeReadMessage.", ex);
                return null;
            }
        }

        ///<summary>Check for picks from TruSpace.
        /// <br />return == -1:
        ///  bubble viewer is null<br />return == -2:
        ///  bubble viewer is not open<br />return == 0:
        ///  no message, or message present and processed<br />return == 1:
        ///  message present, didn't know what to do with it</summary>
        public int AllParser()
        {
            // Return codes follow the summary: -1 no viewport, -2 viewer closed, 0 nothing or
            // handled, 1 not understood.
            if (this._IBubbleViewport == null)
                return -1;
            if (!this._IBubbleViewport.IsOpen)
                return -2;

            string message = GuaranteeReadMessage();
            if (message == null)
                return 0;

            // The sink gets the raw text first; if it returns true, the built-in parsing is
            // skipped entirely.
            if (this.SyncMessage(message))
                return 0;
            
            // A parser returning 0 falls through to the unparsed log, the same as FS, FP, FE and
            // unknown prefixes.
            switch (GetBVMessageType(message))
            {
                case MESSAGE_PT:
                    if (ParseBVPoint(message) != 0)
                        return 0;
                    break;

                case MESSAGE_PC:
                    if (ParseBVPickPoint(message) != 0)
                        return 0;
                    break;

                case MESSAGE_PE:
                    if (ParsePointEnd(message) != 0)
                        return 0;
                    break;

                case MESSAGE_CA:
                    GetLastBVCameraMessage(ref message); // in this case we can really skip messages
                    if (ParseBVCamera(message) != 0)
                        return 0;
                    break;

                case MESSAGE_SW:
                    if (ParseSW(message) != 0)
                        return 0;
                    break;

                case MESSAGE_LB:
                    if (ParseLimitBox(message) != 0)
                        return 0;
                    break;
            }

            // Reached both for kinds with no case and for recognised messages whose fields failed
            // to parse.
            CmLog.WriteLine2("Unparsed message: [{0}]", message);
            return 1;
        }

        bool SyncMessage(string message)
        {
            if (this._TruSpaceCallback == null)
                return false;
            return this._TruSpaceCallback.OnMessage(message);
        }

        void SynchDataPoint(Point3D point)
        {
            // The transform runs even with no sink, so a missing sink only changes the outcome
            // after the mapping.
            Point3D worldPoint = ScanWorld2Master(point);

            if (this._TruSpaceCallback == null)
            {
                CmLog.WriteLine2("Sync 3D Point called.");
                return;
            }

            this._TruSpaceCallback.OnPoint(worldPoint);
        }

        void SynchPickPoint(Point3D point, Point3D cameraPoint, double pickTol)
        {
            // The camera point is a position too, so it gets the same scale and transform as the
            // picked point.
            Point3D worldPoint = ScanWorld2Master(point);
            Point3D worldCameraPoint = ScanWorld2Master(cameraPoint);

            if (this._TruSpaceCallback == null)
            {
                CmLog.WriteLine2("Sync Pickpoint called.");
                return;
            }

            this._TruSpaceCallback.OnPickPoint(worldPoint, worldCameraPoint, pickTol);
        }

        void SyncPointEnd()
        {
            if (this._TruSpaceCallback == null)
            {
                CmLog.WriteLine2("Sync PointEnd called.");
                return;
            }
            this._TruSpaceCallback.OnPickEnd();
        }

        void SynchViewPoint(Point3D camera, Point3D target, Vector3D upVec, double fov)
        {
            Point3D worldCamera = ScanWorld2Master(camera);
            Point3D worldTarget = ScanWorld2Master(target);
            // Uses the vector overload, which applies the rigid transform but not the project
            // scale.
            Vector3D worldUpVec = ScanWorld2Master(upVec);

            if (this._TruSpaceCallback == null)
            {
                CmLog.WriteLine2("Sync Viewpoint called.");
                return;
            }

            this._TruSpaceCallback.OnCameraChange(worldCamera, worldTarget, worldUpVec, fov);
        }

        void SyncLimitBox(Point3D center, double range)
        {
            Point3D worldCenter = ScanWorld2Master(center);
            double worldRange = ScanWorld2Master(range);

            if (this._TruSpaceCallback == null)
            {
                CmLog.WriteLine2("Sync Quick Limit Box called.");
                return;
            }

            this._TruSpaceCallback.OnLimitBox(worldCenter, worldRange);
        }

        /// <summary>
        /// An unknown ref is ignored and the previous scan world and transform stay in effect. The
        /// transform is copied into a new CmRigidTxf.
        /// </summary>
        void SyncScanWorld(CmDbRef scanWorldRef)
        {
            int swIdx = Owner.ScanWorlds.FindScanWorld(scanWorldRef);
            if (swIdx < 0)
                return;
            CmScanWorld sw = Owner.ScanWorlds.GetScanWorldWithTxfPtr(swIdx);
            
            this._BVScanWorldRef = scanWorldRef;
            this._BVScanWorldToCadTxf = new CmRigidTxf(sw.Txf);
            
            CmLog.WriteLine2("SyncScanWorld effected.");
        }

        /// <summary>Enumerate near scanworlds</summary>
        public int EnumNearScanWorlds(
            Point3D point,
            double range,
            int maxNear,
            out IList<CmScanWorld> nearSws)
        {
            // Sorts scan worlds by the distance from the point to each one's transform translation
            // and returns up to maxNear of them, stopping once a key exceeds range. The list is
            // allocated before the try, so the out value is never null.
            nearSws = new List<CmScanWorld>(maxNear);
            CmTimeLapse lapse = new CmTimeLapse();
            try
            {
                SortedList<double, CmScanWorld> list = new SortedList<double,CmScanWorld>(128);
                CmScanWorlds scanWorlds = Owner.ScanWorlds;
                int nscanWorlds = scanWorlds.GetScanWorldCount();
                // No scan worlds: returns 0 with an empty list.
                if (nscanWorlds == 0)
                    return 0;
                for (int i = 0; i < nscanWorlds; ++i)
                {
                    CmScanWorld sw = scanWorlds.GetScanWorldWithTxfPtr(i);
                    Point3D pt = (Point3D)sw.Txf.Translation;
                    Vector3D v = pt - point;
                    double len = v.Length;
                    // make each distinct key.
                    double bite = Math.Floor(len * 10.0) / 10.0;
                    // SortedList.Add throws on a duplicate key, so the distance is floored to 0.1
                    // and i/(10·n) is added. With n = 4, i = 2 and distance 3.27, the bite is 3.2
                    // and the key is 3.2 + 2/40 = 3.25. Keys stay inside their 0.1 band, so
                    // ordering by band is kept and ties within a band go by index.
                    double key = bite + i / 10.0 / nscanWorlds;
                    list.Add(key, sw);
                }
                // COM interfaces fetched through the releaser are tracked by it for the length of
                // this block.
                using (CmComAutoRelease releaser = new CmComAutoRelease())
                {
                    int n = 0;
                    foreach (KeyValuePair<double, CmScanWorld> sw in list)
                    {
                        // n counts every visited entry, including those skipped because no
                        // interface came back, so the return value can be larger than
                        // nearSws.Count.
                        ++n;
                        CmDbRef swref = sw.Value.Ref;
                        EvraVan.ICyScanWorld icyscans = releaser.GetAndTrack<EvraVan.ICyScanWorld>(swref, IID.ICyScanWorld);
                        if (icyscans == null)
                            continue;
                        
                        nearSws.Add(new CmScanWorld(
                            swref, (string)icyscans.Name, sw.Value.Txf));

                        // are we beyond limit then done.
                        if (sw.Key > range)
                        {
                            break;
                        }
                        if (n == maxNear)
                        {
                            break;
                        }
                    }
                    return n;
                }
            }
            catch (Exception ex)
            {
                CmLog.WriteException("Exception in EnumNearScanWorlds.", ex);
            }

            // Reached after an exception; nearSws keeps whatever was added before it.
            return 0;
        }

        ///<summary>Launch TruSpace.</summary>
        public void OpenBubbleViewer(CmScanWorld scanWorld)
        {
            // The scan world and its transform are stored before connecting, so they change even
            // if the connection fails.
            this._BVScanWorldRef = scanWorld.Ref;
            this._BVScanWorldToCadTxf = scanWorld.Txf;

            CmDbRef projModelSpaceRef = ModelSpaceRef;
            Init();
            if (_IBubbleViewport == null)
                return;

            S_CyDbRef bvScanWorldRef = (S_CyDbRef)this._BVScanWorldRef;
            S_CyDbRef msViewRef = (S_CyDbRef)projModelSpaceRef;
            bool open = _IBubbleViewport.OpenEx(ref bvScanWorldRef, ref msViewRef, 7);
            // Logs 0 for success and 1 for failure, the reverse of the bool.
            CmLog.WriteLine2("Launch TruSpace returns: {0}", open ? 0 : 1);
        }

        ///<summary>Close TruSpace.</summary>
        public void CloseBubbleViewer()
        {
            // Init runs first, so closing may create a connection just to close it.
            Init();
            if (_IBubbleViewport == null)
                return;
            bool closed = _IBubbleViewport.Close();
            CmLog.WriteLine2("Close TruSpace returns: {0}", closed ? 0 : 1);
        }

        ///<summary>True if TruSpace is open.</summary>
        public bool IsOpen
        {
            get
            {
                if (_IBubbleViewport == null)
                    return false;
                return _IBubbleViewport.IsOpen;
            }
        }

        ///<summary>True if visible.</summary>
        public bool IsVisible
        {
            get
            {
                if (_IBubbleViewport == null)
                    return false;
                return _IBubbleViewport.IsVisible;
            }
            set
            {
                if (_IBubbleViewport == null)
                    return;
                _IBubbleViewport.IsVisible = value;
            }
        }

        ///<summary>True if synching is on.</summary>
        public bool IsSync
        {
            // Reports false unless the viewer is both connected and open; the setter likewise does
            // nothing when it is closed.
            get
            {
                if (_IBubbleViewport == null)
                    return false;
                if (!_IBubbleViewport.IsOpen)
                    return false;
                return _IBubbleViewport.IsSync;
            }
            set
            {
                if (_IBubbleViewport == null)
                    return;
                if (!_IBubbleViewport.IsOpen)
                    return;
                _IBubbleViewport.IsSync = value;
            }
        }

        ///<summary>Enumerate keyplans.</summary>
        public IList<CmDbRef> EnumerateKeyPlans()
        {
            Init();
            // A default ref goes in as the scan-world argument alongside the model-space view.
            // There is no null check after Init; if it failed, the call below throws inside the
            // try and an empty list is returned.
            object aryScanWorlds = CyCom.DbRefToVariant((S_CyDbRef)default(CmDbRef));
            object modelspaceview = CyCom.DbRefToVariant((S_CyDbRef)ModelSpaceRef);
            try
            {
                object ary;
                _IBubbleViewport.FindKeyPlans(
                    ref aryScanWorlds, ref modelspaceview, out ary);
                List<CmDbRef> keyplans = CyCom.VariantToDbRefList(ary);
                if (keyplans.Count == 0)
                    CmLog.WriteLine("EnumerateKeyPlans found no KeyPlans.");
                return keyplans;
            }
            catch (Exception ex)
            {
                CmLog.WriteException("Exception in EnumerateKeyPlans.", ex);
                return new List<CmDbRef>();
            }
        }

        ///<summary>Launch TruSpace.</summary>
        public void OpenKeyPlanViewer(CmDbRef keyplan)
        {
            Init();
            if (_IBubbleViewport == null)
                return;
            // Passed as-is to OpenKeyPlanEx; the result is logged as 0 for success, 1 for failure.
            const short OPTS = 0;
            S_CyDbRef planRef = (S_CyDbRef)keyplan;
            bool open = _IBubbleViewport.OpenKeyPlanEx(ref planRef, OPTS);
            CmLog.WriteLine2("Launch KeyPlan returns: {0}", open ? 0 : 1);
        }

        ///<summary>Close KeyPlan viewer.</summary>
        public void CloseKeyPlanViewer()
        {
            Init();
            if (_IBubbleViewport == null)
                return;
            _IBubbleViewport.CloseKeyPlan();
            // Always logs 0, since CloseKeyPlan's result isn't read here.
            CmLog.WriteLine2("Close KeyPlan returns: {0}", 0);
        }

        /// <summary>
        /// Überprüft ob neue Meldungen aus TruSpace eingegangen sind und liest diese.
        /// </summary>
        public int PeekAndProcess()
        {
            // Each call handles at most one message, or one run of camera messages, so callers
            // poll it repeatedly.
            return AllParser();
        }

        ///<summary>Transform point form scanworld to master.</summary>
        public Point3D ScanWorld2Master(Point3D point)
        {
            // Scale first, then the rigid transform: with scale 2, point (1,0,0) becomes (2,0,0)
            // before rotation and offset are applied.
            return _BVScanWorldToCadTxf * (_Owner.Scale * point);
        }
        ///<summary>Transform vector form scanworld to master.</summary>
        public Vector3D ScanWorld2Master(Vector3D point)
        {
            // Applies only the rigid transform; no project scale.
            return _BVScanWorldToCadTxf * point;
        }
        ///<summary>Transform double form scanworld to master.</summary>
        public double ScanWorld2Master(double value)
        {
            // Scalars such as a limit-box range get only the project scale.
            return _Owner.Scale * value;
        }
    }
}
