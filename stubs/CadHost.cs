// Stand-in for the CAD host: does the host's part of starting and closing the plug-in's
// interactor through Module1.DispatchInteractorMessage, and prints what the plug-in holds.
using System;
using GalmeDex.Catalog;
using GalmeDex.Produktkatalog.Model;

internal static class CadHost
{
    private static unsafe void Main()
    {
        ObjectInput input = default(ObjectInput);

        bool started = Module1.DispatchInteractorMessage(eInteractorMessage.Start, &input);
        Console.WriteLine("start handled: " + started);

        ViewModel viewModel = Module1.GetViewModel(&input.ViewModel);
        foreach (VideoItem video in viewModel.ProductModel.MediaViewModel.Videos)
        {
            Console.WriteLine("tutorial video: " + video.YoutubeUrl + " (thumbnail " + video.ThumbnailUrl + ")");
        }

        bool closed = Module1.DispatchInteractorMessage(eInteractorMessage.Close, &input);
        Console.WriteLine("close handled: " + closed);
    }
}
