/*
 * Groups Connection objects into an IEnumerator that a coroutine can yield on. MoveNext returns
 * true while any connection has neither succeeded nor been cancelled. Subclasses fill the
 * connections list in Init, and Run calls Init.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace Aries.Http {
    public abstract class ConnectionTask : IEnumerator {
        protected List<Connection> connections = new List<Connection>();
        public abstract void Init();

        protected ConnectionTask() {
        }

        public virtual void Run() {
            Init();
        }

        public void Cancel() {
            connections.ForEach(c => { c.Cancel(); });
        }

        public bool IsWorking {
            // An empty list counts as not working, so the enumerator finishes immediately.
            get { return connections.Any((c) => { return (!c.Succeeded && !c.Cancelled); }); }
        }

        public object Current {
            get { return null; }
        }

        public bool MoveNext() {
            return IsWorking;
        }

        public void Reset() {}
    }
}
