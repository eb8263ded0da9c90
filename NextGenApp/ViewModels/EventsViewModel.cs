/*
 * Loads every Event row, ordered by Date, into a bound collection as soon as the view model is
 * built.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using NextGenApp.Models;

namespace NextGenApp.ViewModels
{
    public class EventsViewModel : BaseViewModel
    {
        public ObservableCollection<Event> Events { get; } = new ObservableCollection<Event>();

        public EventsViewModel()
        {
            // The load runs unawaited; it catches its own exceptions, so a failure shows as IsSeen
            // rather than as a faulted task.
            _ = LoadEvents();
        }

        async Task LoadEvents()
        {
            IsLoading = true;
            try
            {
                foreach (var item in await App._service.GetTable<Event>().OrderBy(e => e.Date).ToListAsync())
                    Events.Add(item);
            }
            catch (Exception)
            {
                IsSeen = true;
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}
