using System;
using System.Collections.Generic;

namespace RALNOZA.Manager.UI
{
    /// <summary>
    /// The back history of shown views, oldest first. The app adjusts it through the two hooks.
    /// </summary>
    public static class QCUIHistory
    {
        /// <summary>
        /// Called after every push with the pushed page and the whole history.
        /// </summary>
        public static Action<UIViewVO, List<UIViewVO>> AddSpecialHandling;

        /// <summary>
        /// Called on back with the current page and the page back would go to; returns the page to
        /// go to. Returning the current page cancels the back step.
        /// </summary>
        public static Func<UIViewVO, UIViewVO, UIViewVO> BackSpecialHandling;

        private static readonly List<UIViewVO> history = new List<UIViewVO>();

        public static int Count
        {
            get { return history.Count; }
        }

        public static UIViewVO Current
        {
            get { return history.Count == 0 ? null : history[history.Count - 1]; }
        }

        /// <summary>
        /// A view already in the history cuts the history back to its entry, which takes the new
        /// layer and data; any other view is appended.
        /// </summary>
        public static void Push(UIViewVO page)
        {
            int index = history.FindIndex(p => p.viewName == page.viewName);
            if (index >= 0)
            {
                history.RemoveRange(index, history.Count - index);
            }
            history.Add(page);
            if (AddSpecialHandling != null)
            {
                AddSpecialHandling(page, history);
            }
        }

        /// <summary>
        /// The entry before the current one, or null.
        /// </summary>
        public static UIViewVO Previous
        {
            get { return history.Count < 2 ? null : history[history.Count - 2]; }
        }

        /// <summary>
        /// Drops the entries after the given one.
        /// </summary>
        public static void PopTo(UIViewVO page)
        {
            int index = history.IndexOf(page);
            if (index >= 0)
            {
                history.RemoveRange(index + 1, history.Count - index - 1);
            }
        }

        public static void Clear()
        {
            history.Clear();
        }
    }
}
