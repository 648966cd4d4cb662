/*
 * Defines serializable exceptions derived from ProviderException, each building its message from a
 * fixed explanatory text; the overloads that take a message put the caller's text first, then a
 * newline, then that fixed text. MalformedKeyException also offers static InvalidKey helpers that
 * format a missing-key message for one to four key parts and a table name.
 */
using System;

namespace TorvaTor.Databases.Constants
{
    [Serializable]
    public class RecordNotUpdatableException : ProviderException
    {
        public RecordNotUpdatableException() : base("The record has not been saved into the DataBase, please save it before querying for ID or trying to update it.") { }
        public RecordNotUpdatableException(string message) : base($"{message}\nThe record has not been saved into the DataBase, please save it before querying for ID or trying to update it.") { }
    }
    [Serializable]
    public class DelegateNullException : ProviderException
    {
        /// <summary>
        /// A null type is written as the word null, so the message can still be built when no
        /// entity type is given.
        /// </summary>
        public DelegateNullException(Type typeOfEntity) : base($"Unable to Update ID for {(typeOfEntity == null?"null": typeOfEntity.ToString())}, delegate null.") { }
        public DelegateNullException(Type typeOfEntity, string message) : base($"{message}\nUnable to Update ID for {(typeOfEntity == null ? "null" : typeOfEntity.ToString())}, delegate null.") { }
    }

    [Serializable]
    public class MalformedKeyException : ProviderException
    {
        

        /// <summary>
        /// Each key part is formatted through a null-conditional ToString, so a null part prints as
        /// nothing: InvalidKey(5, null, 7, 8, "items") yields "Cannot find key: &lt;5, , 7, 8&gt;
        /// into items".
        /// </summary>
        public static string InvalidKey(object first, object second, object third, object fourth, string table)
        {
            return $"Cannot find key: <{first?.ToString()}, {second?.ToString()}, {third?.ToString()}, {fourth?.ToString()}> into {table}";
        }
        public static string InvalidKey(object first, object second, object third, string table)
        {
            return $"Cannot find key: <{first?.ToString()}, {second?.ToString()}, {third?.ToString()}> into {table}";
        }
        public static string InvalidKey(object first, object second, string table)
        {
            return $"Cannot find key: <{first?.ToString()}, {second?.ToString()}> into {table}";
        }
        public static string InvalidKey(object first, string table)
        {
            return $"Cannot find key: <{first?.ToString()}> into {table}";
        }
        public MalformedKeyException() : base("The record cannot be save into the DataBase, the Primary Key constraint is violated.") { }
        public MalformedKeyException(string message) : base($"{message}\nThe record cannot be save into the DataBase, the Primary Key constraint is violated.") { }
    }
}
