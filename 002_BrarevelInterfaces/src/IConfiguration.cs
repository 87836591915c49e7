/*
 * Typed key-value settings contract with read, write, clear, save and reload, plus an adapter that
 * loads dictionaries grouped by Type and saves one dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;

namespace Brarevel.Interfaces
{
    public enum ConfigurationType
    {
        Local,
        Global
    }
    public interface IConfiguration
    {
        /// <summary>
        /// Keys come in object and string overloads; value is the fallback, default(T) when
        /// omitted, for example 0 for int.
        /// </summary>
        T Get<T>(object key, T value = default(T));
        T Get<T>(string key, T value = default(T));

        void Set<T>(object key, T value);
        void Set<T>(string key, T value);

        void Clear();
        void Save();
        void Reload();
    }

    public interface IConfigurationAdapter
    {
        Dictionary<Type, System.Collections.IDictionary> Load();
        void Save(System.Collections.IDictionary dictionary);
    }
}
