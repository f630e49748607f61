namespace Alrinor.Sprout.Windows
{
	/// <summary>
	/// Represents a generic notification that does not show immediatley,
	/// and can show latent after the listeners recieve it.
	/// </summary>
	public class Notification
	{
		/// <summary>
		/// Text and kind are fixed at construction; the private setters keep a notification
		/// unchanged after listeners receive it.
		/// </summary>
		public Notification(string text, NotificationKind kind)
		{
			Text = text;
			Kind = kind;
		}

		/// <summary>
		/// Text of the notification
		/// </summary>
		public string Text { get; private set; }

		/// <summary>
		/// Kind of the notificaiton - a section of the notificaiton area the item should appear in
		/// </summary>
		public NotificationKind Kind { get; private set; }
	}
}
