/*
 * A base controller that gives derived web API controllers shared helpers. It builds application
 * information from assembly attributes, runs an operation through a perspective's catalog and
 * keeps the success event for that catalog, and looks up schema ids and an access control context
 * taken from the session license. It can also evaluate a C# script expression from the "expr"
 * query string against a collection. For that, the public entry reads and bounds the text, then
 * picks the source's runtime element type. The private generic method filters the text, compiles
 * it as "Source." plus the expression, checks every symbol against the allowed types, and runs it
 * on its own thread with a 15 second limit. The static constructor must have built the script
 * options, the framework assembly set and the denied-name factory before any expression runs.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Mvs;
using Alrinor.Sprout.Service.WebApi.Configuration;
using Alrinor.Sprout.Service.WebApi.Services;
using Alrinor.Sprout.Workspace;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.CodeAnalysis.CSharp.Scripting;

namespace Alrinor.Sprout.Service.WebApi.Controllers
{
    public abstract class WebApiController : ControllerBase
    {
        protected static readonly ApplicationInformation ApplicationInformation;
        /// <summary>
        /// The protected instance overload shares this name, but the Static and NonPublic flags
        /// leave only the private generic method to match.
        /// </summary>
        private static readonly MethodInfo EvaluateExpressionMethodInfo = typeof(WebApiController).GetMethod(nameof(EvaluateExpression), BindingFlags.Static | BindingFlags.NonPublic);
        /// <summary>
        /// Holds one closed generic method per element type; under concurrency the factory can run
        /// more than once for a type, but only one result is stored.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, MethodInfo> EvaluateExpressionMethodInfoCache = new ConcurrentDictionary<Type, MethodInfo>();
        /// <summary>
        /// The names of System types that expressions may not use; the list is built the first time
        /// a System type is checked.
        /// </summary>
        private static readonly Lazy<List<string>> ExpressionDeniedStrings;
        /// <summary>
        /// Simple names of the assemblies behind the framework types; types from any other
        /// assembly, such as the data types, skip the namespace check.
        /// </summary>
        private static readonly HashSet<string> ExpressionFrameworkAssemblies;
        private static readonly Microsoft.CodeAnalysis.Scripting.ScriptOptions Options;

        static WebApiController()
        {
            var assemblyInfo = typeof(WebApiController).Assembly;

            // A missing product, file version or company attribute yields null here, and a missing
            // "CompanyUrl" metadata entry makes First throw; either one fails type initialization.
            ApplicationInformation = new ApplicationInformation(assemblyInfo.GetCustomAttribute<AssemblyProductAttribute>().Product,
                                                                assemblyInfo.GetCustomAttribute<AssemblyFileVersionAttribute>().Version,
                                                                assemblyInfo.GetCustomAttribute<AssemblyCompanyAttribute>().Company,
                                                                assemblyInfo.GetCustomAttributes<AssemblyMetadataAttribute>().First(c => c.Key == "CompanyUrl").Value);

            // Initialize expression object
            string[] namespaces = new[]
            {
                "System",
                "System.Globalization",
                "System.Linq",
                "System.Collections",
                "System.Collections.Generic",
            };

            // Each of these types adds its assembly both to the script references and to the
            // framework assembly set.
            var frameworkTypes = new[] { typeof(object), typeof(System.Math), typeof(ValueTuple), typeof(System.Linq.Enumerable), typeof(ArrayList), typeof(List<>) };
            // The data types' base class (Entity) is referenced too, so an expression can read their members.
            var assemblies = frameworkTypes.Concat(JsonConfiguration.Types).Concat(new[] { typeof(Alrinor.Sprout.Model.Entity) }).Select(t => t.Assembly).Distinct();
            ExpressionFrameworkAssemblies = new HashSet<string>(frameworkTypes.Select(t => t.Assembly.GetName().Name));
            // With both resolvers null, the script gets only the references and imports given
            // here; the imports also serve as the list of allowed framework namespaces.
            Options = Microsoft.CodeAnalysis.Scripting.ScriptOptions.Default.WithSourceResolver(null)
                                                                            .WithMetadataResolver(null)
                                                                            .WithReferences(assemblies)
                                                                            .AddImports(namespaces)
                                                                            .WithAllowUnsafe(false)
                                                                            .WithEmitDebugInformation(false)
                                                                            .WithOptimizationLevel(Microsoft.CodeAnalysis.OptimizationLevel.Release);

            // These System classes stay usable even though they match the filter below.
            var expressionAllowedTypes = new HashSet<Type>()
            {
                typeof(object), typeof(Array), typeof(System.Math), typeof(BitConverter), typeof(Convert), typeof(Enum),
                typeof(Nullable), typeof(Random), typeof(string), typeof(StringComparer)
            };
            // The scan covers only the assemblies loaded when the list is first needed. It keeps
            // only public, non-generic classes and interfaces whose namespace is exactly System.
            // Structs such as DateTime are never listed, and neither are exception types or
            // IComparer implementations.
            ExpressionDeniedStrings = new Lazy<List<string>>(() =>
                                                             {
                                                                 var list = new List<string>();
                                                                 foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                                                                 {
                                                                     // GetTypes can throw for an assembly whose types
                                                                     // cannot all load; that assembly then adds no names.
                                                                     try
                                                                     {
                                                                         list.AddRange(assembly.GetTypes()
                                                                                               .Where(t => t.IsPublic && (t.IsClass || t.IsInterface) && t.Namespace == nameof(System) && !t.IsGenericType)
                                                                                               .Where(t => !typeof(Exception).IsAssignableFrom(t))
                                                                                               .Where(t => !typeof(IComparer).IsAssignableFrom(t))
                                                                                               .Where(t => !expressionAllowedTypes.Contains(t))
                                                                                               .Select(t => t.Name));
                                                                     }
                                                                     catch
                                                                     {
                                                                         // Ignored.
                                                                     }
                                                                 }

                                                                 return list;
                                                             });
        }

        /// <summary>
        /// The script's globals type: the "Source" that starts every expression binds to this
        /// property.
        /// </summary>
        public sealed class EvaluateExpressionArguments<T>
        {
            public IEnumerable<T> Source { get; set; }
        }

        /// <summary>
        /// Gives 32 uppercase hex digits with no hyphens.
        /// </summary>
        protected static string CreateId()
        {
            return Guid.NewGuid().ToString("N").ToUpper();
        }

        protected static OperationSucceededEventArgs Execute(IPerspective perspective, IOperation operation)
        {
            OperationSucceededEventArgs result = null;
            // The handler keeps only events whose provider is this perspective's catalog, so
            // success events from other catalogs are ignored. For a match, it clears the query
            // cache for every entity type that was added, changed or removed.
            EventHandler<OperationSucceededEventArgs> operationSucceeded = (sender, e) =>
                                                                           {
                                                                               if (e.OperationUnitProvider.Equals(perspective.Catalog))
                                                                               {
                                                                                   result = e;
                                                                                   // Clear perspective cache for requested entities
                                                                                   perspective.QueryCache.Clear(e.NewOrModifiedEntities.Concat(e.RemovedEntities).Select(entity => entity.GetType()).Distinct().ToArray());
                                                                               }
                                                                           };

            try
            {
                // The handler is attached before the operation runs, so an event raised while it
                // runs is seen.
                Operations.Operation.Scheduler.OperationSucceeded += operationSucceeded;

                // Execute operation.
                perspective.Catalog.History.DoSync(operation);

                // To catch request errors on web services.
                if (operation.Exception != null)
                {
                    // The finally block still detaches the handler when this throws.
                    throw new AggregateException(operation.Exception);
                }

                // Stays null if no matching success event was raised during the call.
                return result;
            }
            finally
            {
                Operations.Operation.Scheduler.OperationSucceeded -= operationSucceeded;
            }
        }

        protected static string GetSchemaId(Type type)
        {
            return JsonConfiguration.OpenApiSchemaIdSelector(type);
        }

        protected static string GetSchemaId(object instance)
        {
            // A null instance throws a NullReferenceException here.
            return GetSchemaId(instance.GetType());
        }

        private static object EvaluateExpression<T>(IEnumerable<T> source, string expr)
        {
            expr = FilterExpression(expr);

            // The using directive is added after filtering, so the filter does not strip it. An
            // expr of "Where(x => x.Id > 3).Count()" compiles as Source.Where(x => x.Id >
            // 3).Count(). The check runs before CreateDelegate, so a rejected symbol throws before
            // any code runs.
            var scriptRunner = CheckExpression(Microsoft.CodeAnalysis.CSharp.Scripting.CSharpScript.Create<object>("using System.Linq;\nSource." + expr, Options, typeof(EvaluateExpressionArguments<T>)))
                                                                                     .CreateDelegate();

            // Calling the delegate starts the script and returns its task.
            var task = scriptRunner(new EvaluateExpressionArguments<T>()
                                    {
                                        Source = source
                                    });

            object result = null;
            Exception exception = null;

            // We run as thread in order to avoid Gen 2 allocations for long-running expressions
            var thread = new Thread(() =>
                                    {
                                        try
                                        {
                                            // Wait for completition and enumerate result
                                            result = task.Result;
                                            // A sequence result is materialized here, so deferred
                                            // LINQ work runs inside the thread and within the time
                                            // limit.
                                            if (result is IEnumerable<T> enumerable)
                                            {
                                                result = enumerable.ToList();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            exception = ex;
                                        }
                                    });
            thread.Start();

            // If the thread has not finished within 15 seconds, the caller gets a
            // TimeoutException.
            if (thread.Join(TimeSpan.FromSeconds(15)) == false)
            {
                throw new TimeoutException();
            }

            if (exception != null)
            {
                // Failures from the script arrive wrapped in an AggregateException, because
                // task.Result wraps them.
                throw exception;
            }

            return result;
        }

        /// <summary>
        /// Each replacement removes a plain, case-sensitive substring anywhere in the text, so
        /// "System.Math.Abs(-2)" becomes "Math.Abs(-2)".
        /// </summary>
        private static string FilterExpression(string expr)
        {
            // Avoid long boilerplate code in expression
            expr = expr.Replace("System.", string.Empty);

            // Right now we dont support nuget dynamic-loading & dynamic-compiling.
            expr = expr.Replace("using", string.Empty);
            expr = expr.Replace("Assembly", string.Empty);

            return expr;
        }

        private static Microsoft.CodeAnalysis.Scripting.Script<object> CheckExpression(Microsoft.CodeAnalysis.Scripting.Script<object> script)
        {
            // The denied types are found by the symbols the expression names, so no spelling of a name reaches them,
            // and a text or a name that only holds a denied name stays as it is.
            var compilation = script.GetCompilation();
            // Every node of every tree is checked, the added "Source." prefix included. Source's
            // containing type is the globals class, whose assembly is outside the framework set,
            // so it passes.
            foreach (var tree in compilation.SyntaxTrees)
            {
                var model = compilation.GetSemanticModel(tree);
                foreach (var node in tree.GetRoot().DescendantNodes())
                {
                    // A node that binds to no single symbol yields null and is skipped. A member
                    // or method symbol is judged by its containing type.
                    var symbol = Microsoft.CodeAnalysis.ModelExtensions.GetSymbolInfo(model, node).Symbol;
                    var type = symbol as Microsoft.CodeAnalysis.ITypeSymbol ?? symbol?.ContainingType;
                    if (type != null && !IsExpressionTypeAllowed(type))
                    {
                        throw new InvalidOperationException($"'{symbol}' is not allowed in an expression.");
                    }
                }
            }

            return script;
        }

        private static bool IsExpressionTypeAllowed(Microsoft.CodeAnalysis.ITypeSymbol type)
        {
            // The data types are allowed; of the framework only the imported namespaces, and of System not the denied types.
            if (type.ContainingAssembly == null || !ExpressionFrameworkAssemblies.Contains(type.ContainingAssembly.Name))
            {
                return true;
            }

            var ns = type.ContainingNamespace.ToDisplayString();
            // A type passes only if its namespace is one of the imports, so a framework type in
            // System.Text fails. Inside System, generic types pass without the name lookup. A
            // non-generic type, such as Math, passes only if its name is not on the denied list.
            return Options.Imports.Contains(ns) && (ns != nameof(System) || (type as Microsoft.CodeAnalysis.INamedTypeSymbol)?.IsGenericType == true || !ExpressionDeniedStrings.Value.Contains(type.Name));
        }

        /// <summary>
        /// Returns the source unchanged when "expr" is absent, blank after trimming, or 1024
        /// characters or longer.
        /// </summary>
        protected ObjectResult EvaluateExpression<T>(IEnumerable<T> source)
        {
            object result = source;

            if (Request.Query.TryGetValue("expr", out var exprStringValues) && exprStringValues.Count > 0)
            {
                var expr = exprStringValues[0]?.Trim();
                if (string.IsNullOrEmpty(expr) == false && expr.Length < 1024)
                {
                    try
                    {
                        // Uses the runtime element type: a List<Customer> passed as
                        // IEnumerable<Entity> gives Customer, which differs from T and so goes
                        // through the cached reflection path. A non-generic source type throws
                        // here and ends in the 500 response.
                        var elementType = source.GetType().GetGenericArguments()[0];
                        if (typeof(T) == elementType)
                        {
                            result = EvaluateExpression(source, expr);
                        }
                        else
                        {
                            // Exceptions thrown through Invoke arrive wrapped, and the catch below
                            // handles them like the rest.
                            result = EvaluateExpressionMethodInfoCache.GetOrAdd(elementType, t => EvaluateExpressionMethodInfo.MakeGenericMethod(t)).Invoke(null, new object[] { source, expr });
                        }
                    }
                    catch (Exception)
                    {
                        // Compile errors, rejected symbols, timeouts and script exceptions all end
                        // as a 500 with no body.
                        return StatusCode(StatusCodes.Status500InternalServerError, null);
                    }
                }
            }

            // A List<T> is returned as is and any other IEnumerable<T> is copied to a list. Scalar
            // results, such as a Count(), pass through unchanged.
            return StatusCode(StatusCodes.Status200OK, result is List<T> list ? list : result is IEnumerable<T> enumerable ? enumerable.ToList() : result);
        }

        protected bool TryGetAccessControlContext(IResourceManager<IAccessControlContext> accessControlManager, out IAccessControlContext accessControlContext)
        {
            accessControlContext = null;
            var license = HttpContext.Session.GetString("License");
            // Returns false without calling the manager when the session has no "License" value.
            return string.IsNullOrEmpty(license) == false && accessControlManager.TryGetResource(license, out accessControlContext);
        }
    }
}
