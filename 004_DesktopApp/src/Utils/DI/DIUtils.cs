/*
 * Resolves a service inside its own new DI scope and keeps that scope alive until the Scoped
 * wrapper is cleaned up, so services resolved from the scope live until the wrapper is cleaned up.
 */
using Microsoft.Extensions.DependencyInjection;
using MVVM;
using System;
using System.Windows;

namespace DesktopApp.Utils.DI
{
    public static class ExtensionClass
    {
        public static Scoped<T> GetRequiredScopedService<T>(this IServiceProvider provider)
        {
            return new Scoped<T>(provider);
        }
    }

    public class Scoped<T> : eDisposableObject
    {
        private readonly IServiceScope _scope;

        public Scoped(IServiceProvider provider)
        {
            var scopeFactory = provider.GetRequiredService<IServiceScopeFactory>();
            _scope = scopeFactory.CreateScope();
            this.Value = _scope.ServiceProvider.GetRequiredService<T>();
        }

        public T Value { get; }

        protected override void CleanUpManagedResources()
        {
            // Disposing the scope also disposes the disposable services it created, including
            // Value.
            _scope?.Dispose();
            base.CleanUpManagedResources();
        }
    }
}
