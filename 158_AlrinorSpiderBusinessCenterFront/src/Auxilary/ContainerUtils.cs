/*
 * Builds one AutoMapper mapper from the v9, v10 and v11 mapping profiles and registers that
 * instance as a singleton, so every consumer shares one configuration.
 */
using AutoMapper;
using JetBrains.Annotations;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10;
using Microsoft.Extensions.DependencyInjection;


namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
    internal static partial class ContainerUtils
    {
        [Pure]
        [NotNull, UsedImplicitly]
        public static IServiceCollection AddAutoMapper([NotNull] this IServiceCollection container)
        {
            // CreateAutomapper runs right here, at registration, not on first resolve.
            return container.AddSingleton(CreateAutomapper());
        }


        [Pure]
        [NotNull]
        internal static IMapper CreateAutomapper()
        {
            var mp = new MapperConfiguration(c =>
            {
                c.AddProfile<ViewModel.v9.MappingProfile>();
                c.AddProfile<ViewModel.v10.MappingProfile>();
                c.AddProfile<ViewModel.v11.MappingProfile>();
                // Null source collections map to null instead of an empty collection.
                c.AllowNullCollections = true;
            });

            return mp.CreateMapper();
        }
    }
}
