/*
 * Loads all tips and tip links, attaches each tip's link, and opens a link through the platform on
 * request.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using NextGenApp.Models;

namespace NextGenApp.ViewModels
{
    public class TipsViewModel : BaseViewModel
    {
        public ObservableCollection<Tip> Tips { get; } = new ObservableCollection<Tip>();

        public TipsViewModel()
        {
            _ = LoadTips();
        }

        async Task LoadTips()
        {
            IsLoading = true;
            try
            {
                var tips = await App._service.GetTable<Tip>().ToListAsync();
                var links = await App._service.GetTable<TipLink>().ToListAsync();
                foreach (var tip in tips)
                {
                    // Only the first link with a matching TipId is used; a tip with no link gets a
                    // null Link and IsPresent false.
                    var link = links.FirstOrDefault(l => l.TipId == tip.Id);
                    tip.Link = link?.Link;
                    tip.IsPresent = link != null;
                    Tips.Add(tip);
                }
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

        public void Open(string link)
        {
            // link must be an absolute URI; null or a relative string makes the Uri constructor
            // throw.
            Device.OpenUri(new Uri(link));
        }
    }
}
