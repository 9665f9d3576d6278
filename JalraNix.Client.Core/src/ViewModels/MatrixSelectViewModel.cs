/*
 * Holds a MatrixViewModel in Tools, created fresh by Init. The setter raises PropertyChanged, so a
 * view that bound before Init sees the new instance.
 */
namespace JalraNix.Client.Core.ViewModels {
    using System.Linq.Expressions;
    using Cirrious.MvvmCross.ViewModels;
    
    public class MatrixSelectViewModel : MvxViewModel {
        private MatrixViewModel _tools;

        public void Init() {
            this.Tools = new MatrixViewModel();
        }

        public MatrixViewModel Tools {
            get {
                return _tools;
            }
            set {
                _tools = value;
                this.RaisePropertyChanged(()=> Tools);
            }
        }
    }
}
