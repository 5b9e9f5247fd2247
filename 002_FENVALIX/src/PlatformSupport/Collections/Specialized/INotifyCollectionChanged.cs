/*
 * Exposes a CollectionChanged event whose handlers receive the sender and change args.
 */
namespace PlatformSupport.Collections.Specialized {
    public interface INotifyCollectionChanged {
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }
}
