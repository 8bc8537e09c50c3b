/*
 * Binds the triangle block puzzle's root view model to the scene on top of GameRootViewBase.
 * InitializeViewModel copies the best score, the chosen skill and the hint flag from inspector
 * fields, Bind attaches the HexaSkills collection to child views, and two Execute methods push
 * TB_TweenScore commands stamped with the root view model as Sender.
 */
namespace MatchThree
{
	
	public class TriangleBlockPuzzleRootViewBase : GameRootViewBase
	{
		[UnityEngine.SerializeField()]
		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector()]
		public int _BestScore;
		[UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		[UFGroup("View Model Properties")]
		public uFrame.MVVM.ViewBase _ChoosingSkill;
		[UnityEngine.SerializeField()]
		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector()]
		public bool _ShouldUseHint;
		
		[UFGroup("HexaSkills")]
		[UnityEngine.SerializeField()]
		[UnityEngine.HideInInspector()]
		[UnityEngine.Serialization.FormerlySerializedAs("_HexaSkillsparent")]
		protected UnityEngine.Transform _HexaSkillsParent;
		
		[UnityEngine.Serialization.FormerlySerializedAs("_HexaSkillsviewFirst")]
		[UFGroup("HexaSkills")]
		[UnityEngine.HideInInspector()]
		[UnityEngine.SerializeField()]
		protected bool _HexaSkillsViewFirst;

		[UFToggleGroup("HexaSkills")]
		[UnityEngine.HideInInspector()]
		public bool _BindHexaSkills = true;
		
		/// <summary>
		/// Unlike the board view, which defers to the base, this returns a fixed identifier.
		/// </summary>
		public override string DefaultIdentifier {
			get {
				return "TriangleBlockPuzzleRoot";
			}
		}
		
		public override System.Type ViewModelType {
			get {
				return typeof(TriangleBlockPuzzleRootViewModel);
			}
		}
		
		public TriangleBlockPuzzleRootViewModel TriangleBlockPuzzleRoot {
			get {
				return (TriangleBlockPuzzleRootViewModel)this.ViewModelObject;
			}
		}
		
		/// <summary>
		/// _ChoosingSkill is a view reference; the view model gets null if the field is empty or if
		/// its view model is not a TriangleBlockPuzzleSkillViewModel.
		/// </summary>
		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
			base.InitializeViewModel(model);
			var viewModel = ((TriangleBlockPuzzleRootViewModel)(model));
			viewModel.BestScore = this._BestScore;
			viewModel.ChoosingSkill = this._ChoosingSkill == null ? null : uFrame.MVVM.Services.ViewService.FetchViewModel(this._ChoosingSkill) as TriangleBlockPuzzleSkillViewModel;
			viewModel.ShouldUseHint = this._ShouldUseHint;
		}
		
		public override void Bind() {
			base.Bind();
			// When _BindHexaSkills is false, HexaSkills gets no views from this class and its
			// three hooks are not registered.
			if (this._BindHexaSkills) {
			uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection<TriangleBlockPuzzleSkillViewModel>(this, this.TriangleBlockPuzzleRoot.HexaSkills, HexaSkillsCreateView, HexaSkillsAdded, HexaSkillsRemoved, this._HexaSkillsParent, this._HexaSkillsViewFirst);
		};
		}
		#region CollectionsMethods

		public virtual uFrame.MVVM.ViewBase HexaSkillsCreateView(uFrame.MVVM.ViewModel viewModel) {
			return InstantiateView(viewModel);
		}
		
		public virtual void HexaSkillsAdded(uFrame.MVVM.ViewBase view) {
		}
		
		public virtual void HexaSkillsRemoved(uFrame.MVVM.ViewBase view) {
		}
		#endregion
		#region AutoCommands
		
		public virtual void ExecuteTB_TweenScore() {
			TriangleBlockPuzzleRoot.TB_TweenScore.OnNext(new TB_TweenScoreCommand() {
				Sender = TriangleBlockPuzzleRoot});
		}
		
		/// <summary>
		/// Replaces any Sender the caller set with the root view model before pushing the command.
		/// </summary>
		public virtual void ExecuteTB_TweenScore(TB_TweenScoreCommand command) {
			command.Sender = TriangleBlockPuzzleRoot;
			TriangleBlockPuzzleRoot.TB_TweenScore.OnNext(command);
		}
		#endregion
	}
}
