/*
 * Static helpers that add or remove an ASCII template entity through a persistence catalog and
 * then hand the same template object to an optional callback. A separate helper turns an enum
 * value into localized display text. It looks the text up in the AsciiResources table of the
 * assembly named by the value's display attribute.
 */
using System;
using System.Data;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using Alrinor.Sprout.Data.Ascii.Windows.Controls;
using Alrinor.Sprout.Data.Ascii.ViewModels;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Operations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Project.EventAggregation;
using Alrinor.Sprout.Utility.Notifications;
using Caliburn.Micro;
using Alrinor.Sprout.Data.Ascii.Views;

namespace Alrinor.Sprout.Data.Ascii.Models
{
    internal static class AsciiModel
    {
        #region Utilities
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddAsciiTemplate(IPersistenceCatalog templateCatalog, IAsciiTemplate asciiTemplate, Action<IAsciiTemplate> created)
        {
            // The callback runs from the handler given as the third argument to Then, and it
            // receives the template that was passed in, not a result read from the operation.
            templateCatalog.AddEntity(asciiTemplate).Then(null, null, operation =>
            {
                created?.Invoke(asciiTemplate);
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DisplayName(object value)
        {
            // A null value yields an empty string rather than throwing.
            if (value == null)
                return "";
            // The last matching attribute wins. Its SourceType supplies both the resource assembly
            // and the key prefix, so the key is that type's name, an underscore and the enum
            // member name.
            Type type = value.GetType().GetCustomAttributes(false).DisplayAttribute()?.Last().AsReferenceTo<DisplayAttribute>().SourceType;
            // Types without such an attribute fall back to ToString, so only attributed values
            // must be enums for the cast below.
            if (type == null)
                return value.ToString();
            ResourceManager resourceManager = new ResourceManager("Alrinor.Sprout.Data.Ascii.i18n." + "AsciiResources", type.Assembly);
            return resourceManager.GetString(type.Name + "_" + ((Enum)value).ToString(), LanguageResource.UICultureInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveAsciiTemplate(IPersistenceCatalog templateCatalog, IAsciiTemplate asciiTemplate, Action<IAsciiTemplate> removed)
        {
            // Unlike the add path, removal passes an explicit ReadCommitted isolation level and a
            // ten-minute transaction timeout.
            templateCatalog.RemoveEntity(asciiTemplate, new TransactionOption(IsolationLevel.ReadCommitted, System.TimeSpan.FromMinutes(10.0))).Then(null, null, operation =>
            {
                removed?.Invoke(asciiTemplate);
            });
        }
        #endregion
    }
}
