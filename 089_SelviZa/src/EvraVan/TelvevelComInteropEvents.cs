/*
 * Bridges COM connection-point notifications to .NET delegates for two source interfaces that
 * follow the same pattern. Each event provider wraps an object cast to IConnectionPointContainer
 * and, on the first handler added, looks up the connection point for a fixed interface id and
 * starts a list of sink helpers. Every added handler gets its own sink helper, registered with
 * Advise, and the returned cookie is kept for Unadvise. The COM source calls OnNotify on a helper,
 * which forwards to its delegate. Removing the last helper releases the connection point, so the
 * next add runs Init again; add and remove both lock the provider instance.
 */
using System;
using System.Runtime.InteropServices;

namespace EvraVan
{

	#region definition of source interface: ICyNotificationSinkEx

		[ClassInterface(ClassInterfaceType.None)]
		[TypeLibType(TypeLibTypeFlags.FHidden)]
		[ComVisible(true)]
		public sealed class ICyNotificationSinkEx_SinkHelper : ICyNotificationSinkEx
		{
			/// <summary>
			/// Holds just the one handler given to add_OnNotify, because Delegate.Combine with a
			/// null first operand returns the second one.
			/// </summary>
			public ICyNotificationSinkEx_OnNotifyEventHandler m_OnNotifyDelegate;
			/// <summary>
			/// Cookie returned by Advise; remove_OnNotify passes it to Unadvise to detach this
			/// helper from the connection point.
			/// </summary>
			public int m_dwCookie;

			public void OnNotify(ref S_CyDbRef A_1, int A_2) 
			{
				// With no delegate attached, the notification is ignored.
				if (m_OnNotifyDelegate != null) m_OnNotifyDelegate(ref A_1, A_2);
			}

			internal ICyNotificationSinkEx_SinkHelper()
			{
				m_dwCookie = 0;
				m_OnNotifyDelegate = null;
			}

		}

		internal sealed class ICyNotificationSinkEx_EventProvider : ICyNotificationSinkEx_Event, IDisposable
		{

			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
			/// <summary>
			/// Called lazily by add_OnNotify whenever m_ConnectionPoint is null, which includes
			/// after the last handler was removed.
			/// </summary>
			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
				Guid tmp2 = new Guid(new Byte[] { 142,108,14,129,3,203,227,74,165,129,134,58,125,60,138,229 });
				m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
                m_ConnectionPoint = tmp;
				m_aEventSinkHelpers = new System.Collections.ArrayList();
			}

			/// <summary>
			/// Each call makes a separate helper and Advise connection, so adding the same handler
			/// twice connects it twice and it runs twice per notification.
			/// </summary>
			public void add_OnNotify(ICyNotificationSinkEx_OnNotifyEventHandler _OnNotifyEventHandler)
			{
				lock (this)
				{
					if (m_ConnectionPoint == null) Init();


ICyNotificationSinkEx_SinkHelper _SinkHelper = new ICyNotificationSinkEx_SinkHelper();
_SinkHelper.m_dwCookie = 0;
// Advise runs before the delegate is set, so a notification arriving in between finds a null
// delegate and is dropped.
m_ConnectionPoint.Advise(_SinkHelper, out _SinkHelper.m_dwCookie);
_SinkHelper.m_OnNotifyDelegate = (ICyNotificationSinkEx_OnNotifyEventHandler)System.Delegate.Combine(_SinkHelper.m_OnNotifyDelegate, _OnNotifyEventHandler);
m_aEventSinkHelpers.Add(_SinkHelper);

				}
			}

			/// <summary>
			/// Removes at most one registration, the first helper whose delegate equals the
			/// handler; if none matches nothing changes, and with no list yet (or after the last
			/// removal) it returns at once.
			/// </summary>
			public void remove_OnNotify(ICyNotificationSinkEx_OnNotifyEventHandler _OnNotifyEventHandler)
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null) return;
int iEventCount = m_aEventSinkHelpers.Count;
for (int i=0; i < iEventCount; i++)
{
	ICyNotificationSinkEx_SinkHelper _SinkHelper = (ICyNotificationSinkEx_SinkHelper)m_aEventSinkHelpers[i];
	if ( (_SinkHelper.m_OnNotifyDelegate != null) && _SinkHelper.m_OnNotifyDelegate.Equals(_OnNotifyEventHandler) )
	{
		m_aEventSinkHelpers.RemoveAt(i);
		m_ConnectionPoint.Unadvise(_SinkHelper.m_dwCookie);
		// iEventCount was taken before RemoveAt, so 1 means the list is now empty; the connection
		// point is then released and both fields cleared.
		if (iEventCount == 1) 
		{
			System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
			m_ConnectionPoint = null;
			m_aEventSinkHelpers = null;
		}
		// Stopping here is needed because RemoveAt shifted later entries and iEventCount no longer
		// matches the list.
		break;
	}
}

				}
			}

			~ICyNotificationSinkEx_EventProvider()
			{
				
			}

			/// <summary>
			/// No connection is made here; the container is only queried when the first handler is
			/// added.
			/// </summary>
			public ICyNotificationSinkEx_EventProvider(System.Object punk)
			{
				m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)punk;
			}

			public void Dispose()
			{
				System.GC.SuppressFinalize(this);
			}
		}
	
	#endregion

	#region definition of source interface: ICyNotificationSink

		[ClassInterface(ClassInterfaceType.None)]
		[TypeLibType(TypeLibTypeFlags.FHidden)]
		[ComVisible(true)]
		public sealed class ICyNotificationSink_SinkHelper : ICyNotificationSink
		{
			public ICyNotificationSink_OnNotifyEventHandler m_OnNotifyDelegate;
			public int m_dwCookie;

			public void OnNotify(object objDatabase, int nMessage) 
			{
				if (m_OnNotifyDelegate != null) m_OnNotifyDelegate(objDatabase, nMessage);
			}

			internal ICyNotificationSink_SinkHelper()
			{
				m_dwCookie = 0;
				m_OnNotifyDelegate = null;
			}

		}

		internal sealed class ICyNotificationSink_EventProvider : ICyNotificationSink_Event, IDisposable
		{

			private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
			private System.Collections.ArrayList m_aEventSinkHelpers;
			private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
			private void Init()
			{
				System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
				// A different interface id from the first provider's, selecting this sink
				// interface's connection point.
				Guid tmp2 = new Guid(new Byte[] { 147,163,152,20,230,5,131,79,130,50,220,99,52,170,31,124 });
				m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
                m_ConnectionPoint = tmp;
				m_aEventSinkHelpers = new System.Collections.ArrayList();
			}

			public void add_OnNotify(ICyNotificationSink_OnNotifyEventHandler _OnNotifyEventHandler)
			{
				lock (this)
				{
					if (m_ConnectionPoint == null) Init();


ICyNotificationSink_SinkHelper _SinkHelper = new ICyNotificationSink_SinkHelper();
_SinkHelper.m_dwCookie = 0;
m_ConnectionPoint.Advise(_SinkHelper, out _SinkHelper.m_dwCookie);
_SinkHelper.m_OnNotifyDelegate = (ICyNotificationSink_OnNotifyEventHandler)System.Delegate.Combine(_SinkHelper.m_OnNotifyDelegate, _OnNotifyEventHandler);
m_aEventSinkHelpers.Add(_SinkHelper);

				}
			}

			public void remove_OnNotify(ICyNotificationSink_OnNotifyEventHandler _OnNotifyEventHandler)
			{
				lock (this)
				{
					if (m_aEventSinkHelpers == null) return;
int iEventCount = m_aEventSinkHelpers.Count;
for (int i=0; i < iEventCount; i++)
{
	ICyNotificationSink_SinkHelper _SinkHelper = (ICyNotificationSink_SinkHelper)m_aEventSinkHelpers[i];
	if ( (_SinkHelper.m_OnNotifyDelegate != null) && _SinkHelper.m_OnNotifyDelegate.Equals(_OnNotifyEventHandler) )
	{
		m_aEventSinkHelpers.RemoveAt(i);
		m_ConnectionPoint.Unadvise(_SinkHelper.m_dwCookie);
		if (iEventCount == 1) 
		{
			System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
			m_ConnectionPoint = null;
			m_aEventSinkHelpers = null;
		}
		break;
	}
}

				}
			}

			~ICyNotificationSink_EventProvider()
			{
				
			}

			public ICyNotificationSink_EventProvider(System.Object punk)
			{
				m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)punk;
			}

			public void Dispose()
			{
				System.GC.SuppressFinalize(this);
			}
		}
	
	#endregion

}
