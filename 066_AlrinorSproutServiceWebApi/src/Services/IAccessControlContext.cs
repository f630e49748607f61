/*
 * Disposable contract that decides whether an HTTP request may proceed, optionally for one entity
 * type given as a Type or a name.
 */
using System;

using Microsoft.AspNetCore.Http;

namespace Alrinor.Sprout.Service.WebApi.Services
{
    public interface IAccessControlContext : IDisposable
    {
        bool CanAccess(HttpRequest request);

        bool CanAccess(HttpRequest request, Type entityType);

        bool CanAccess(HttpRequest request, string entityType);
    }
}
