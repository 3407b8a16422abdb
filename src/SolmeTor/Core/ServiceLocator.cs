/*
 * Keeps one service instance per type in a static dictionary, filled by RegisterService and read
 * back by ResolveService.
 */
using System;
using System.Collections.Generic;

namespace SolmeTor.Core.Services
{
    public static class ServiceLocator
    {
        private static readonly Dictionary<Type, object> Services = new Dictionary<Type, object>();

        public static void RegisterService<T>(T service) where T : class
        {
            // The key is the compile-time T, so registering an object as an interface and as its
            // class makes two entries; registering the same T again replaces the entry.
            Services[typeof(T)] = service;
        }

        public static T ResolveService<T>() where T : class
        {
            object service;
            // Returns null when nothing is registered for T.
            return Services.TryGetValue(typeof(T), out service) ? (T)service : null;
        }
    }
}
