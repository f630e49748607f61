/*
 * Method-only marker; SbcAuthFilter rejects marked actions with 401 unless the token validates.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
    public sealed class SbcAuthAttribute : Attribute
    {
    }
}
