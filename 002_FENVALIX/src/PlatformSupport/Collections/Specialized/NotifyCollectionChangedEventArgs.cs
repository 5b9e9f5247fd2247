namespace PlatformSupport.Collections.Specialized {
	/// <summary>
	/// The details of a change to a collection, passed to NotifyCollectionChangedEventHandler.
	/// </summary>
	public class NotifyCollectionChangedEventArgs : System.EventArgs {
	}
}
