/*
 * Backs a list of YouTube videos: VideoItem stores a URL and derives a thumbnail address from its
 * video id, MediaViewModel seeds a collection of items and exposes a command that opens one, and
 * RelayCommand adapts a typed delegate to ICommand. A view binds the command and passes the
 * clicked VideoItem as its parameter, and Execute ignores parameters of any other type. Setting
 * YoutubeUrl raises change events for both the URL and the thumbnail, so bindings recompute the
 * image.
 */
using PropertyChanged;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace GalmeDex.Produktkatalog.Model
{
  public class VideoItem : INotifyPropertyChanged
  {
    private string youtubeUrl;

    public string YoutubeUrl
    {
      get => youtubeUrl;
      set
      {
        if (string.Equals(youtubeUrl, value, StringComparison.Ordinal))
        {
          return;
        }

        youtubeUrl = value;
        OnPropertyChanged(nameof(YoutubeUrl));
        OnPropertyChanged(nameof(ThumbnailUrl));
      }
    }

    public string ThumbnailUrl
    {
      get
      {
        // Recomputed on every get; a URL without a recognisable id yields null instead of a
        // thumbnail address.
        string videoId = ExtractVideoId(YoutubeUrl);
        if (videoId == null)
        {
          return null;
        }

        return $"https://img.youtube.com/vi/{videoId}/hqdefault.jpg";
      }
    }

    private string ExtractVideoId(string url)
    {
      if (string.IsNullOrEmpty(url))
      {
        return null;
      }

      // A non-empty string that is not an absolute URI makes this constructor throw, and the
      // exception leaves the ThumbnailUrl getter.
      var uri = new Uri(url);

      // Hosts are matched with Contains, so subdomains such as www also match; the id comes from
      // the v query parameter, e.g. "watch?v=abc" gives "abc", and a missing v gives null.
      if (uri.Host.Contains("youtube.com"))
      {
        var queryParams = System.Web.HttpUtility.ParseQueryString(uri.Query);
        return queryParams["v"];
      }

      if (uri.Host.Contains("youtu.be"))
      {
        // Short links carry the id as the path, so "/abc" trimmed of slashes gives "abc".
        return uri.AbsolutePath.Trim('/');
      }

      return null;
    }

    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged([CallerMemberName] string name = null)
      => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
  }

  public class MediaViewModel : INotifyPropertyChanged
  {
    public ObservableCollection<VideoItem> Videos { get; } = new ObservableCollection<VideoItem>();

    public ICommand OpenVideoCommand { get; }

    public MediaViewModel()
    {
      OpenVideoCommand = new RelayCommand<VideoItem>(OpenVideo);

      // Add example videos
      Videos.Add(new VideoItem
      {
        YoutubeUrl = "https://www.youtube.com/watch?v=V4obgnIj02U",
      });
      Videos.Add(new VideoItem
      {
        YoutubeUrl = "https://www.youtube.com/watch?v=0nJEeARTXvE",
      });
    }

    private void OpenVideo(VideoItem video)
    {
      // Null items and blank URLs are ignored; otherwise the URL goes to the shell, which opens it
      // with the default handler.
      if (video == null || string.IsNullOrWhiteSpace(video.YoutubeUrl))
      {
        return;
      }

      System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(video.YoutubeUrl)
      {
        UseShellExecute = true
      });
    }

    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged([CallerMemberName] string name = null)
      => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
  }

  public class RelayCommand<T> : ICommand
  {
    private readonly Action<T> _execute;
    private readonly Predicate<T> _canExecute;

    public RelayCommand(Action<T> execute, Predicate<T> canExecute = null)
    {
      _execute = execute;
      _canExecute = canExecute;
    }

    /// <summary>
    /// Without a predicate every parameter counts as executable; with one, null or a parameter of
    /// another type reports false.
    /// </summary>
    public bool CanExecute(object parameter)
      => _canExecute == null || (parameter is T variableOfType && _canExecute(variableOfType));

    public void Execute(object parameter)
    {
      if (parameter is T variableOfType)
      {
        _execute(variableOfType);
      }
    }
    public event EventHandler CanExecuteChanged;
  }
}
