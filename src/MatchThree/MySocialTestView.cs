/*
 * Unity view that turns a click on the ShareUltilities button into a screenshot share, publishing
 * a debug log event and then a share request for each texture that MySocialService.TakeScreenShot
 * emits.
 */
using UnityEngine;
using System;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

namespace MatchThree {
	public class MySocialTestView : MySocialTestViewBase {

			#region Members

		protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel (model);
		}

		public UnityEngine.UI.Button LoginFacebook;

		public UnityEngine.UI.Button LogoutFacebook;

		public UnityEngine.UI.Button ShareFacebook;

		public UnityEngine.UI.Button ShareTwitter;

		public UnityEngine.UI.Button ShareUltilities;
		/// <summary>
		/// Only ShareUltilities gets a handler here; the other button fields are left unbound.
		/// </summary>
		public override void Bind() {
		    base.Bind();

			this.BindButtonToHandler (this.ShareUltilities, () => {
				// Each click makes a new subscription, and the share request is published only
				// once a screenshot texture arrives.
				MySocialService.TakeScreenShot().Subscribe(screenShotTexture => {
				    var logMessageEvent = new ScreenDebugLog();
				    logMessageEvent.Message = "Capture Screenshot and share";
                    Publish(logMessageEvent);

                    var shareReq = new UltilitiesShareRequest();
				    shareReq.Caption = "This is caption";
				    shareReq.Message = "This is message";
				    shareReq.Texture = screenShotTexture;

				    Publish(shareReq);
				});
		    });
		}
		#endregion
	}

}
