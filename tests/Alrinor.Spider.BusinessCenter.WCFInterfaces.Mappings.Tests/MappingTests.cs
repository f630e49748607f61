/*
 * Checks that the WCF data contracts for users, subscriptions, orders and user groups map to the
 * core model and back without losing data. Each round-trip test builds a contract with values set,
 * maps it with ToCoreModel, and spot-checks a few core values, including enum conversions between
 * the two models. It then maps the result back with ToWcfModel and compares the
 * DataContractSerializer XML of the original with that of the returned object. The subscription
 * fixture nests an order, so the user test covers three levels of mapping. The group test checks
 * only the one-way mapping.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Xunit;
using CoreModel = Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces.Tests
{
    public class MappingTests
    {
        // Everything the contract carries, so a member dropped in either direction shows up.
        private static string Wire(object dto)
        {
            using (var stream = new MemoryStream())
            {
                // The serializer is built for the runtime type of dto, so the original and the
                // mapped-back object must be the same contract type for their XML to match, and
                // any member whose value differs changes the string.
                new DataContractSerializer(dto.GetType()).WriteObject(stream, dto);
                // The XML is decoded to a string so that the assertions compare text, and a
                // failing comparison shows the differing members.
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// The nested company, device and quota objects are filled as well, so a mapping that drops
        /// or resets a nested member also changes the XML.
        /// </summary>
        private static Order NewOrder() => new Order
        {
            Id = 4, OrderNumber = "ORD-1", ArticleNumber = "ART-9", Text = "rtk", Reference = "ref",
            ExpiryDate = new DateTime(2027, 1, 31), GracePeriodDays = 14, IsTrial = true, QuotaCount = 500,
            DistributionChannelId = 2,
            SoldToCompany = new Company { Id = 8, Name = "Dealer Ltd", Number = "D-8" },
            OperatingCompany = new Company { Id = 9, Name = "Survey Co", Number = "C-9" },
            AssignedAlrinorSensor = new Device { Id = 3, DeviceType = DeviceType.AlrinorSensor, AlrinorSensorSerialNumber = "SN-1" },
            Quota = new Quota { Id = 6, Code = QuotaCode.ConnectionTime, StartCount = 100, Threshold = "10", QuotaValue = "100" }
        };

        /// <summary>
        /// Embeds a fresh NewOrder, so the user and subscription tests also cover order mapping.
        /// The enum and list members hold non-default values, so a mapping that loses them cannot
        /// pass by accident.
        /// </summary>
        private static Subscription NewSubscription() => new Subscription
        {
            UserId = 7, ServicePackageId = 12, Status = SubscriptionStatus.ActiveAndExpired,
            ExpiryDate = new DateTime(2027, 6, 30), CreatedDate = new DateTime(2026, 6, 30), StartDate = new DateTime(2026, 7, 1),
            Order = NewOrder(), IsTrial = true, Lifetime = ServicePackageLifetime.Unlimited, GracePeriodDays = 5,
            SubscriptionPeriodInDays = 365, GroupSubscriptionsNames = new List<string> { "field crew" },
            ServicePackageName = "RTK Pro", ArticleNumber = "ART-9"
        };

        [Fact]
        public void UserMapsToCoreModelAndBack()
        {
            var user = new WcfUser
            {
                Id = 7, Status = UserStatus.Suspended, Privileges = UserPrivileges.SupportViewer, MaxSimultaneousAccess = 2,
                DialInAuthentication = "radius", RegistrationDate = new DateTime(2026, 1, 2), HostAddress = "rover.local",
                DisconnectTime = 30, IncognitoLiveView = true, DealerId = 3, CredentialId = 11,
                Credential = new Credential
                {
                    Id = 11, UserName = "jdoe", EmailAddress = "jdoe@example.org", CompanyId = 5, FailedLoginCount = 2,
                    CredentialType = CredentialType.User, LastUpdated = new DateTime(2026, 3, 4)
                },
                Subscriptions = new List<Subscription> { NewSubscription() },
                DynamicData = new Dictionary<int, string> { { 1, "crew A" } }
            };

            // The user's Credential, Subscriptions and DynamicData are mapped along with the user,
            // and the assertions below read into each of them.
            var core = user.ToCoreModel();

            Assert.Equal(CoreModel.UserStatus.Suspended, core.Status);
            Assert.Equal(CoreModel.UserPrivileges.SupportViewer, core.Privileges);
            Assert.Equal("jdoe", core.Credential.UserName);
            Assert.Equal(12, core.Subscriptions[0].ServicePackageId);
            // The XML comparison also covers members that no assertion above reads, such as
            // DynamicData and the credential's remaining fields.
            Assert.Equal(Wire(user), Wire(core.ToWcfModel()));
        }

        [Fact]
        public void SubscriptionMapsToCoreModelAndBack()
        {
            var subscription = NewSubscription();

            var core = subscription.ToCoreModel();

            Assert.Equal(CoreModel.SubscriptionStatus.ActiveAndExpired, core.Status);
            Assert.Equal(CoreModel.ServicePackageLifetime.Unlimited, core.Lifetime);
            Assert.Equal("ORD-1", core.Order.OrderNumber);
            Assert.Equal(Wire(subscription), Wire(core.ToWcfModel()));
        }

        [Fact]
        public void OrderMapsToCoreModelAndBack()
        {
            var order = NewOrder();

            var core = order.ToCoreModel();

            Assert.Equal("Dealer Ltd", core.SoldToCompany.Name);
            Assert.Equal("SN-1", core.AssignedAlrinorSensor.AlrinorSensorSerialNumber);
            Assert.Equal(CoreModel.QuotaCode.ConnectionTime, core.Quota.Code);
            Assert.Equal(Wire(order), Wire(core.ToWcfModel()));
        }

        [Fact]
        public void UserGroupKeepsMembersAndEveryoneFlagInCoreModel()
        {
            // IsAll is true and there are two member ids, so the assertions can check that the id
            // list keeps its order and that the flag survives.
            var group = new UserGroup { Id = 4, Name = "field crew", Members = new List<int> { 7, 9 }, IsAll = true };

            var core = group.ToCoreModel();

            Assert.Equal(new[] { 7, 9 }, core.Members);
            Assert.True(core.IsAll);
        }
    }
}
