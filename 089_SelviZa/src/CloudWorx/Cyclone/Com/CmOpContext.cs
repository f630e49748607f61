/*
 * Static wrappers over the shared operation context in CmCycloneCom.OpContext. They convert the
 * managed CmDbRef, CmDbId and CmGuid values to their S_Cy structures, pass them by ref to the Ex
 * methods, and wrap returned references back in CmDbRef. ToDbRef and FromDbRef combine
 * CmSessionUtils database lookups with these calls to turn a machine, a database name and an
 * object GUID into a reference and back. On failure they log and return false with empty outputs.
 * Locking and the direct-feedback flag are passed straight through.
 */
using System;
using System.Runtime.InteropServices;
using EvraVan;
using SelviZa.PrivateUtilities;
using System.Security.Permissions;
using System.Security;

namespace SelviZa.CloudWorx.Cyclone.Com
{
	/// <summary>
	/// Managed version of ICyOpContext, CyCom.OpContext is the implementation.
	/// </summary>
	public static class CmOpContext
	{
		#region Static Methods
		#region public methods
		public static EvraVan.ICyTransaction NewTransaction()
		{
			// The result is cast directly to ICyTransaction, so a result of any other type throws
			// InvalidCastException.
			return (EvraVan.ICyTransaction)CmCycloneCom.OpContext.NewTransaction();
		}

		/// <param name="toolkitName">e.g. "RunagmDlg"</param>
		/// <returns>e.g. IRunagmDlg</returns>
		public static Object GetToolkitByName(string toolkitName)
		{
			// The COM method takes its argument by ref as an object, so the string is first stored
			// in an object local.
			object Tmp = toolkitName;
			return CmCycloneCom.OpContext.GetToolkitByName(ref Tmp);
		}
		/// <returns>e.g. IRunagmDlg</returns>
		public static Object GetToolkitByIID(string iid)
		{
			// The iid string must be in a format the Guid constructor accepts; otherwise a
			// FormatException is thrown before any COM call.
			Guid iidG = new Guid(iid);
			return CmCycloneCom.OpContext.GetToolkitByIID(ref iidG);
		}

		public static CmDbRef GetDbRoot(CmDbId dbId)
		{
			// A new object is passed by ref as the second argument, and anything the call writes
			// back into it is ignored.
			object TmpPtr = new object();
			S_CyDbId cydbid = (S_CyDbId)dbId;

			return new CmDbRef(CmCycloneCom.OpContext.GetDbRootEx(ref cydbid, ref TmpPtr));
		}

		public static Object GetObj(CmDbRef dbRef)
		{
			S_CyDbRef cyDbRef = (S_CyDbRef)dbRef;
			// These single-call wrappers catch nothing, so COM failures reach the caller.
			return CmCycloneCom.OpContext.GetObjEx(ref cyDbRef);
		}
		/// <param name="iid">e.g. IID.ICyDbObj</param>
		public static Object GetObjIfc(CmDbRef dbRef, string iid)
		{
			Guid iidG = new Guid(iid);
			S_CyDbRef cyDbRef = (S_CyDbRef)dbRef;
			return CmCycloneCom.OpContext.GetObjIfcEx(ref cyDbRef, ref iidG);
		}

		public static CmDbRef GetObjRefByGuid(CmDbId dbId, CmGuid guid)
		{
			S_CyDbId cyDbId = (S_CyDbId)dbId;
			S_CyGuid cyGuid = (S_CyGuid)guid;
			return new CmDbRef(CmCycloneCom.OpContext.GetObjRefByUniqueIdEx(ref cyDbId, ref cyGuid));
		}

		public static Object GetObjIfcByClassId(CmDbRef dbRef, int clsid)
		{
			// The class id is mapped to its interface id string by Clsid.IIDof, and the call then
			// proceeds exactly as GetObjIfc.
			return GetObjIfc(dbRef, Clsid.IIDof(clsid));
		}


		public static bool ToDbRef(string machine, string dbName, CmGuid guid, out CmDbRef dbRef)
		{
			String logicDbName;
			// The given database name is mapped to its logical name, which DbIdFromDbLocationEx
			// then looks up together with the machine.
			CmSessionUtils.GetLogicalDbName(machine, dbName, out logicDbName);
			CmDbId iDbId;
			// Only the GUID lookup is inside the try block, so exceptions from the two session
			// calls propagate to the caller.
			if (CmSessionUtils.DbIdFromDbLocationEx(machine, logicDbName, out iDbId))
			{
				try
				{
					dbRef = CmOpContext.GetObjRefByGuid(iDbId, guid);
					return true;
				}
				catch (Exception ex)
				{
					CmLog.WriteException("Exception in OpContext.ToDbRef.", ex);
					dbRef = new CmDbRef();
					return false;
				}
			}
			else
			{
				// An unknown database gives false with a default CmDbRef, the same outputs as a
				// failed lookup.
				dbRef = new CmDbRef();
				return false;
			}
		}//ToDbRef()

		public static bool FromDbRef(CmDbRef inDbRef, out String machine, out String dbName, out String dbLogicName)
		{
			// The database id is built from the object reference itself, so the database described
			// is the one holding that object.
			CmDbId iDbId = new CmDbId((S_CyDbRef)inDbRef);
			return CmSessionUtils.DescribeDatabase(iDbId, out machine, out dbName, out dbLogicName);
		}//FromDbRef()

		public static bool FromDbRef(CmDbRef inDbRef, out String machine, out String dbName, out String dbLogicName, out String label, out CmGuid guid)
		{
			CmDbId iDbId = new CmDbId((S_CyDbRef)inDbRef);
			// When the database cannot be described, label and guid are set to empty values, so
			// every out argument is assigned on each path.
			if (!CmSessionUtils.DescribeDatabase(iDbId, out machine, out dbName, out dbLogicName))
			{
				label = string.Empty;
				guid = new CmGuid();
				return false;
			}
			try
			{
				// The interface is added to the CmComAutoRelease that this using block disposes,
				// whether the block returns normally or throws.
				using (CmComAutoRelease autoRelease = new CmComAutoRelease())
				{
					ICyDbObj pDbObj = (ICyDbObj)CmOpContext.GetObjIfc(inDbRef, IID.ICyDbObj);
					autoRelease.Add(pDbObj);
					guid = new CmGuid(pDbObj.UniqueIdEx);
					// A Name value that is not a string throws InvalidCastException, which is
					// caught below and gives false with empty outputs.
					label = (string)pDbObj.Name;
					return true;
				}
			}
			catch (Exception ex)
			{
				CmLog.WriteException("Exception in OpContext.FromDbRef.", ex);
				label = string.Empty;
				guid = new CmGuid();
				return false;
			}
		}//FromDbRef()

		public static bool ObtainLock(CmDbRef dbRef, ICyOpContext_LockSpec lockSpec, ICyOpContext_LockOptions options)
		{
			var cyDbRef = (S_CyDbRef)dbRef;
			// The lock spec and options are passed as their int values.
			return CmCycloneCom.OpContext.ObtainLockEx(ref cyDbRef, (int)lockSpec, (int)options);
		}

		public static bool ReleaseLock(CmDbRef dbRef, ICyOpContext_LockSpec lockSpec)
		{
			var cyDbRef = (S_CyDbRef)dbRef;
			return CmCycloneCom.OpContext.ReleaseLockEx(ref cyDbRef, (int)lockSpec);
		}

		#endregion

		#region Public Properties
		public static bool AllowDirectFeedback
		{
			get
			{
				// The context is cast to its feedback interface on every get and set; the getter
				// receives the flag through an out parameter.
				bool result;
				((ICyOpContextFeedback)CmCycloneCom.OpContext).GetAllowDirectFeedback(out result);
				return result;
			}
			set
			{
				((ICyOpContextFeedback)CmCycloneCom.OpContext).SetAllowDirectFeedback(value);
			}
		}
		#endregion Public Properties

		#endregion Static Methods
	}//class CmOpContext
}
