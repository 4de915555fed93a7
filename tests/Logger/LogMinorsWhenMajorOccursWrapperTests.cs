/*
 * Checks a wrapper target that holds Trace and Debug lines back until an Error or worse is logged,
 * then writes the newest buffered lines just ahead of it. Info passes straight through, and a
 * logger named SystemLogger is never held back. Each test builds its own LogFactory, so buffers
 * are not shared between tests.
 */
using System.Linq;
using CYRIVEL.Apps.Codebeamer.Logger;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace Tests.Logger
{
    public class LogMinorsWhenMajorOccursWrapperTests
    {
        private static (NLog.Logger logger, MemoryTarget memory, LogFactory factory) Setup(int bufferLength, string loggerName = "Test")
        {
            var memory = new MemoryTarget("memory") { Layout = "${level}|${message}" };
            // Debug is the highest level still buffered and Error the lowest that releases the
            // buffer, whose size is bufferLength.
            var wrapper = new LogMinorsWhenMajorOccursWrapper("wrapper", memory, LogLevel.Debug, LogLevel.Error, bufferLength);
            var config = new LoggingConfiguration();
            config.AddRuleForAllLevels(wrapper);
            var factory = new LogFactory { Configuration = config };
            return (factory.GetLogger(loggerName), memory, factory);
        }

        [Fact]
        public void MinorLinesWaitForMajorAndOnlyTheNewestAreKept()
        {
            var (logger, memory, factory) = Setup(2);
            logger.Debug("d1");
            logger.Trace("t2");
            logger.Debug("d3");
            logger.Info("i4");
            Assert.Equal(new[] { "Info|i4" }, memory.Logs.ToArray());

            logger.Error("e5");
            factory.Flush();
            // With a buffer of 2, d1 is pushed out by t2 and d3, which are then written before e5
            // in the order they were logged.
            Assert.Equal(new[] { "Info|i4", "Trace|t2", "Debug|d3", "Error|e5" }, memory.Logs.ToArray());

            logger.Fatal("f6");
            factory.Flush();
            Assert.Equal("Fatal|f6", memory.Logs.Last());
            // A count of 5 shows that e5 emptied the buffer, so f6 brings no older lines with it.
            Assert.Equal(5, memory.Logs.Count);
        }

        [Fact]
        public void SystemLoggerIsNeverHeldBack()
        {
            var (logger, memory, _) = Setup(10, "SystemLogger");
            logger.Debug("d1");
            Assert.Equal(new[] { "Debug|d1" }, memory.Logs.ToArray());
        }
    }
}
