/*
 * Disposable base type whose constructor and Dispose have empty bodies.
 */
using System;
using UnityEngine;

using SolleTo.Infrastructure;

namespace UI3DModule {
    public class UI3DViewBase : IDisposable {

        public UI3DViewBase () {
        }

        public void Dispose () {
        }

    }
}
