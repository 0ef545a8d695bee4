/*
 * Defines the app's Shell, which registers its route names with Shell routing and serves as its
 * own binding context. PageNavigateCommand takes a route name, appends it to the current location,
 * navigates there with animation, then closes the flyout.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArabicCalculator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppShell : Shell
    {
        /// <summary>
        /// The getter builds a new Command on each read, and the command's string parameter is the
        /// route name.
        /// </summary>
        public ICommand PageNavigateCommand => new Command<string>(async (route)=>
        {
          await  NavigateToPageAsync(route);
        });

        /// <summary>
        /// Route names keyed to page types, filled once by the constructor.
        /// </summary>
        Dictionary<string, Type> routes = new Dictionary<string, Type>();
        public AppShell()
        {
           
            InitializeComponent();
            RegisterRoutes();
            // Binding to itself lets bindings in the shell's XAML reach PageNavigateCommand.
            BindingContext = this;


        }
        void RegisterRoutes()
        {
            // Dictionary.Add throws if a route name repeats.
            routes.Add("settingspage", typeof(RateUsPage));
            routes.Add("rateuspage", typeof(RateUsPage));


            foreach (var item in routes)
                Routing.RegisterRoute(item.Key, item.Value);
        }

        async Task NavigateToPageAsync(string destinationRoute)
        {
            
                var currentState = Current.CurrentState;

                // For example, location //main plus rateuspage gives //main/rateuspage, which
                // pushes onto the current stack.
                string navigationRoute = $"{currentState.Location}/{destinationRoute}";

                await Current.GoToAsync(navigationRoute,true);

                Shell.Current.FlyoutIsPresented = false;
            
        }

       


        private void OnNavigating(object sender, ShellNavigatingEventArgs e)
        {
            
               

        }
        private void OnNavigated(object sender, ShellNavigatedEventArgs e)
        {
           
        }
    }
}
