namespace PureMVC.Interfaces {
    /// <summary>
    /// The interface definition for a PureMVC Proxy.
    /// </summary>
    /// <remarks>
    /// <para>
    /// In PureMVC, <c>IProxy</c> implementors assume these responsibilities:
    /// </para>
    /// <list type="bullet">
    ///     <item>Implement a common method which returns the name of the Proxy.</item>
    ///     <item>Provide methods for setting and getting the data object.</item>
    /// </list>
    /// </remarks>
    /// <seealso cref="PureMVC.Patterns.Proxy.Proxy">Proxy</seealso>
    public interface IProxy
    {
        /// <summary>
        /// Get the Proxy name.
        /// </summary>
        string ProxyName { get; }

        /// <summary>
        /// Set the data object.
        /// </summary>
        object Data { get; set; }

        /// <summary>
        /// Called by the Model when the Proxy is registered.
        /// </summary>
        void OnRegister();

        /// <summary>
        /// Called by the Model when the Proxy is removed.
        /// </summary>
        void OnRemove();

    }
}
