/*
 * Checks that EventDispatcher runs the listeners added under one key in the order they were added.
 * It removes a listener given the same delegate and adds nothing for a key nobody listens to. A
 * listener's exception is caught and ends that dispatch.
 */
using System.Collections.Generic;
using RALNOZA.Event;
using Xunit;

namespace FENVALIX.Tests
{
    public class EventDispatcherTests
    {
        private enum State { A, B }

        [Fact]
        public void ChainedListenersRunInOrderAndRemovedOnesStop()
        {
            var seen = new List<string>();
            var events = new EventDispatcher<State>();
            // Kept in a variable so the same delegate can be passed to RemoveEventListener.
            System.Action<QCEvent> first = e => seen.Add("1:" + e.name);
            events.AddEventListener(State.A, first);
            events.AddEventListener(State.A, e => seen.Add("2:" + e.body));
            events.Dispatcher(State.A, new QCEvent("go", 7));
            events.Dispatcher(State.B, new QCEvent("nobody listens"));
            events.RemoveEventListener(State.A, first);
            events.Dispatcher(State.A, new QCEvent("again", 8));
            Assert.Equal(new[] { "1:go", "2:7", "2:8" }, seen);
        }

        [Fact]
        public void AThrowingListenerIsSwallowedAndStopsTheChain()
        {
            var seen = new List<string>();
            var events = new EventDispatcher<State>();
            events.AddEventListener(State.A, e => throw new System.InvalidOperationException());
            events.AddEventListener(State.A, e => seen.Add("after"));
            events.Dispatcher(State.A, new QCEvent());
            Assert.Empty(seen);
        }
    }
}
