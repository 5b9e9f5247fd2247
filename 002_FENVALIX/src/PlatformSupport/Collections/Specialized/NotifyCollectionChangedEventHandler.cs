/*
 * Handler signature receiving the sender and NotifyCollectionChangedEventArgs for one collection
 * change.
 */
namespace PlatformSupport.Collections.Specialized {
	public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
