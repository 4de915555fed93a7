using System;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc;
using Xunit;

namespace Tests.Messaging
{
    public class ResponseExceptionsTests
    {
        [Fact]
        public void ResponseConnectivityCarriesTheMessagesTheAddinMatches()
        {
            // SaveModel answers a failed save with the aggregate the save threw (MessagingServiceImpl); the
            // add-in matches the first line (CodebeamerErrorHandler), so that is the first failure, not the
            // aggregate's own summary, and each inner exception follows its outer one.
            var failure = new AggregateException(
                new InvalidOperationException("Mandatory field missing", new Exception("additional data: {}")),
                new AggregateException(new Exception("second")));

            var response = ResponseConnectivity.New("{req}", false, failure);

            Assert.Equal("{req}", response.ReqId);
            Assert.False(response.IsComplete);
            Assert.Equal(new[] { "Mandatory field missing", "additional data: {}", "second" }, response.Exception);
            Assert.Empty(ResponseConnectivity.New("{req}", true, (Exception)null).Exception);
        }
    }
}
