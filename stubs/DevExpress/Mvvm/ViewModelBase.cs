// Stand-in for DevExpress.Mvvm (see README.md): the view model base with its parent view model,
// parameter and services.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.Mvvm
{
    public interface ISupportParentViewModel
    {
        object ParentViewModel { get; set; }
    }

    public interface ISupportParameter
    {
        object Parameter { get; set; }
    }

    public interface IServiceContainer
    {
        void RegisterService(object service, bool yieldToParent);

        T GetService<T>() where T : class;
    }

    /// <summary>
    /// Holds the services of a view model. GetService returns the first registered service of
    /// type T, else asks the container of the owner's parent view model.
    /// </summary>
    public class ServiceContainer : IServiceContainer
    {
        private readonly List<object> services = new List<object>();
        private readonly object owner;

        public ServiceContainer(object owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The yieldToParent argument is ignored in this stub. In DevExpress.Mvvm, a service
        /// registered with it set gives way to a service of the same type in the parent view
        /// model's container.
        /// </summary>
        public void RegisterService(object service, bool yieldToParent)
        {
            services.Add(service);
        }

        public T GetService<T>() where T : class
        {
            var parent = ((owner as ISupportParentViewModel)?.ParentViewModel as ViewModelBase)?.ServiceContainer;
            return services.OfType<T>().FirstOrDefault() ?? parent?.GetService<T>();
        }
    }

    public abstract class ViewModelBase : INotifyPropertyChanged, ISupportParentViewModel, ISupportParameter
    {
        private IServiceContainer serviceContainer;
        private object parameter;
        private object parentViewModel;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Setting it calls OnParameterChanged.</summary>
        public object Parameter
        {
            get { return parameter; }
            set
            {
                parameter = value;
                OnParameterChanged(value);
            }
        }

        object ISupportParentViewModel.ParentViewModel
        {
            get { return parentViewModel; }
            set
            {
                if (parentViewModel != value)
                {
                    parentViewModel = value;
                    OnParentViewModelChanged(value);
                }
            }
        }

        protected internal IServiceContainer ServiceContainer
        {
            get { return serviceContainer ?? (serviceContainer = new ServiceContainer(this)); }
        }

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.GetService<T>();
        }

        protected virtual void OnParameterChanged(object parameter)
        {
        }

        protected virtual void OnParentViewModelChanged(object parentViewModel)
        {
        }
    }
}
