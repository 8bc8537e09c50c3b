/*
 * Holds a category group's GroupId and its collection of category view models. Both are created in
 * Bind, read and written under the keys "GroupId" and "Categories", and listed for the framework
 * by FillProperties.
 */
namespace MatchThree {
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    
    /// <summary>
    /// A group of categories on the level-select screen: its index and its categories.
    /// </summary>
    public class CategoryGroupViewModelBase : ViewModel {
        
        /// <summary>
        /// Both fields stay null until Bind: before then, GroupId throws and Categories returns
        /// null.
        /// </summary>
        private P<int> _GroupIdProperty;
        
        private ModelCollection<CategoryViewModel> _Categories;
        
        public CategoryGroupViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<int> GroupIdProperty {
            get {
                return this._GroupIdProperty;
            }
            set {
                this._GroupIdProperty = value;
            }
        }
        
        public virtual int GroupId {
            get {
                return this.GroupIdProperty.Value;
            }
            set {
                this.GroupIdProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<CategoryViewModel> Categories {
            get {
                return this._Categories;
            }
            set {
                this._Categories = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            // Bind creates new objects each time, so a second Bind replaces the collection and
            // drops any categories it held.
            this._GroupIdProperty = new P<int>(this, "GroupId");
            this._Categories = new ModelCollection<CategoryViewModel>(this, "Categories");
        }
        
        /// <summary>
        /// Categories are read only from deep streams, replacing the ones held; a shallow read
        /// leaves them as they are.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.GroupId = stream.DeserializeInt("GroupId");
            if (stream.DeepSerialize) {
                // Clear before AddRange makes a deep read replace the list. For example, a group
                // holding three categories that reads two is left with exactly those two.
                this.Categories.Clear();
                this.Categories.AddRange(stream.DeserializeObjectArray<CategoryViewModel>("Categories"));
            }
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("GroupId", this.GroupId);
            // Write mirrors Read, with the same key names and the same deep-only rule. A deep
            // write followed by a deep read keeps the categories; a shallow round trip carries
            // only GroupId.
            if (stream.DeepSerialize) {
                stream.SerializeArray<CategoryViewModel>("Categories", this.Categories);
            }
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._GroupIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._Categories, true, true, false, false));
        }
    }
}
