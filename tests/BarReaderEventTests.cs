/*
 * Tests the barcode event provider against FakeReader, which acts as both the connection point
 * container and the connection point. Advising stores a sink under a new cookie, Fire calls
 * EventBarCode on every stored sink, and unadvising removes the cookie. The test traces one
 * handler added twice next to a second handler through three fires. It checks counts, order and
 * the reader passed as the event's source.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using BARCODELib;
using Xunit;

namespace Tests
{
    /// <summary>A test double of the COM reader: a connection point that fires codes at the advised sinks.</summary>
    class FakeReader : IConnectionPointContainer, IConnectionPoint
    {
        /// <summary>
        /// Sinks by cookie; cookies count up from 1 and are never reused.
        /// </summary>
        readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        int nextCookie = 1;

        public void Fire(string code)
        {
            // A copy is iterated so that a sink that unadvises while firing does not change the
            // dictionary mid-enumeration.
            foreach (var sink in new List<object>(sinks.Values))
                ((IDBarcodeClient)sink).EventBarCode(code, this);
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            // Only IDBarcodeClient's GUID gets a connection point; any other interface gets null.
            ppCP = riid == typeof(IDBarcodeClient).GUID ? this : null;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = nextCookie++;
            sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie) { sinks.Remove(dwCookie); }
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
        public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
    }

    public class BarReaderEventTests
    {
        [Fact]
        public void HandlersReceiveEachCodeUntilRemoved()
        {
            var reader = new FakeReader();
            var provider = new IDBarcodeClient_EventProvider(reader);
            var first = new List<string>();
            var second = new List<string>();
            object source = null;
            IDBarcodeClient_EventBarCodeEventHandler one = (code, barReader) => { first.Add(code); source = barReader; };
            IDBarcodeClient_EventBarCodeEventHandler two = (code, barReader) => second.Add(code);

            // Removing before anything is added must change nothing.
            provider.remove_EventBarCode(one);
            provider.add_EventBarCode(one);
            provider.add_EventBarCode(two);
            // one is added twice, so each fire reaches it twice and reaches two once.
            provider.add_EventBarCode(one);
            reader.Fire("5201234567890");
            Assert.Equal(new[] { "5201234567890", "5201234567890" }, first);
            Assert.Equal(new[] { "5201234567890" }, second);
            Assert.Same(reader, source);

            // A delegate that was never added is ignored; removing one then drops just one of its
            // two registrations.
            provider.remove_EventBarCode((code, barReader) => { });
            provider.remove_EventBarCode(one);
            reader.Fire("2");
            Assert.Equal(3, first.Count);
            Assert.Equal(2, second.Count);

            // The second removal leaves only two, which gets "3".
            provider.remove_EventBarCode(one);
            reader.Fire("3");
            Assert.Equal(3, first.Count);
            Assert.Equal(new[] { "5201234567890", "2", "3" }, second);
        }
    }
}
