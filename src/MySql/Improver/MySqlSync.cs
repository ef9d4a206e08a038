/*
 * Declares a static event whose handlers receive an Exception, typed by a nested delegate.
 */
using System;

namespace MySql.Improver
{
    public static class MySqlSync
    {
        /// <summary>
        /// Being static, subscribed handlers stay referenced until they are explicitly removed.
        /// </summary>
        public static event EventHandlers.OnExceptionEventHandler OnException;
        
        public class EventHandlers
        {
            public delegate void OnExceptionEventHandler(Exception ex);
        }
    }
}
