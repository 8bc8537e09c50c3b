/*
 * Holds a slot's two observable values, Active and Transform. Bind creates both properties, and
 * the plain Active and Transform accessors read and write through them. FillProperties exposes
 * both to the framework, while Read and Write persist only Active, under the key "Active".
 */
namespace MatchThree
{
    public class TriangleItemSlotViewModelBase : uFrame.MVVM.ViewModel
    {
        
        private uFrame.MVVM.P<bool> _ActiveProperty;
        
        private uFrame.MVVM.P<UnityEngine.Transform> _TransformProperty;
        
        public TriangleItemSlotViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The setter swaps the property object itself; Bind replaces both fields again, so
        /// anything assigned before Bind is lost.
        /// </summary>
        public virtual uFrame.MVVM.P<bool> ActiveProperty {
            get {
                return this._ActiveProperty;
            }
            set {
                this._ActiveProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<UnityEngine.Transform> TransformProperty {
            get {
                return this._TransformProperty;
            }
            set {
                this._TransformProperty = value;
            }
        }
        
        /// <summary>
        /// Dereferences ActiveProperty, so reading or writing before Bind has created it throws
        /// NullReferenceException.
        /// </summary>
        public virtual bool Active {
            get {
                return ActiveProperty.Value;
            }
            set {
                ActiveProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Transform Transform {
            get {
                return TransformProperty.Value;
            }
            set {
                TransformProperty.Value = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            this._ActiveProperty = new uFrame.MVVM.P<bool>(this, "Active");
            this._TransformProperty = new uFrame.MVVM.P<UnityEngine.Transform>(this, "Transform");
        }
        
        /// <summary>
        /// Only Active is restored here; Transform is not read. Read and Write must use the same
        /// key "Active" for a saved slot to round-trip.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Active = stream.DeserializeBool("Active");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("Active", this.Active);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ActiveProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._TransformProperty, false, false, false, false));
        }
    }
}
