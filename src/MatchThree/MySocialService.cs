using System;
using System.Collections;
using DeviceShare;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Kernel service for sharing: it captures the screen and hands share requests to the
    /// device's share sheet.
    /// </summary>
    public class MySocialService : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<UltilitiesShareRequest>().Subscribe(ShareRequestHandler);
        }

        /// <summary>
        /// Each subscription reads the screen at the end of the current frame into a new
        /// Screen-sized texture, sends it once and completes.
        /// </summary>
        public IObservable<Texture2D> TakeScreenShot()
        {
            return new ScreenShotObservable();
        }

        private void ShareRequestHandler(UltilitiesShareRequest request)
        {
            ShareSheet.Share(request.Caption, request.Message, request.Texture);
        }

        private class ScreenShotObservable : IObservable<Texture2D>
        {
            public IDisposable Subscribe(IObserver<Texture2D> observer)
            {
                return Observable.FromCoroutine(() => ReadScreen(observer)).Subscribe();
            }

            private static IEnumerator ReadScreen(IObserver<Texture2D> observer)
            {
                // The frame must be fully drawn before its pixels are read.
                yield return new WaitForEndOfFrame();
                var texture = new Texture2D(Screen.width, Screen.height);
                texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
                texture.Apply();
                observer.OnNext(texture);
                observer.OnCompleted();
            }
        }
    }
}
