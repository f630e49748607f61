/*
 * Checks the coded message form of ServiceResult and how result codes map to HTTP status and error
 * state. The coded form is the message with line breaks removed, then ";;", then the code's
 * number; decoding reads the code back from the end and falls back to S_OK.
 */
using System;
using System.Net;
using Xunit;

namespace Alrinor.Exchange.Services.ServiceInterface.Tests
{
    public class ServiceResultTests
    {
        [Fact]
        public void CodedMessageCarriesTheCodeBack()
        {
            var result = new ServiceResult { Code = ServiceResultCode.E_ACCESSTOKEN_INVALID, Message = "a;;b" + Environment.NewLine + "c" };
            var coded = result.GetResultCodedMessage();

            // Trace: "a;;b" + newline + "c" loses the newline to give "a;;bc", then ";;17" is
            // added, 17 being the number of E_ACCESSTOKEN_INVALID. The ";;" inside the text is
            // kept.
            Assert.Equal("a;;bc;;17", coded);
            Assert.Equal(ServiceResultCode.E_ACCESSTOKEN_INVALID, ServiceResult.GetResultFromCodedMessage(coded));
            // Without a separator, or when the part after the last one is not a number as in
            // "x;;y", decoding gives S_OK.
            Assert.Equal(ServiceResultCode.S_OK, ServiceResult.GetResultFromCodedMessage("Unauthorized"));
            Assert.Equal(ServiceResultCode.S_OK, ServiceResult.GetResultFromCodedMessage("x;;y"));
        }

        [Fact]
        public void CodesMapToHttpStatusAndErrorState()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, new ServiceResult { Code = ServiceResultCode.E_LOGINFAILED }.GetServiceStatusCode());
            Assert.Equal(HttpStatusCode.Forbidden, new ServiceResult { Code = ServiceResultCode.E_INVALIDARG }.GetServiceStatusCode());
            Assert.Equal(HttpStatusCode.InternalServerError, new ServiceResult { Code = ServiceResultCode.E_ZIP }.GetServiceStatusCode());
            // A number that is not a defined code throws instead of mapping to a status.
            Assert.Throws<ArgumentOutOfRangeException>(() => new ServiceResult { Code = (ServiceResultCode)99 }.GetServiceStatusCode());

            var slaRequired = new ServiceResult { Code = ServiceResultCode.E_SLA_REQUIRED };
            // E_SLA_REQUIRED maps to HTTP 200 yet still counts as an error, so status and error
            // state have to be checked separately.
            Assert.Equal(HttpStatusCode.OK, slaRequired.GetServiceStatusCode());
            Assert.True(slaRequired.IsError());
            Assert.False(new ServiceResult { Code = ServiceResultCode.S_FALSE }.IsError());
        }
    }
}
