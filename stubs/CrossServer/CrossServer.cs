// Stand-in for the game's cross-promotion server. /cross/ answers "<image URL>|<link>" on the host
// the request named (so the image comes back through the same proxy), and the image is a blank
// placeholder PNG. It prints each request it gets. Bound to 127.0.0.1.
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using StbImageWriteSharp;

public static class CrossServer
{
	public const int IMAGE_WIDTH = 600;
	public const int IMAGE_HEIGHT = 800;

	public static void Main(string[] args)
	{
		WebApplication app = Build(args.Length > 0 ? args[0] : "http://127.0.0.1:8099");
		app.Run();
	}

	public static WebApplication Build(string url)
	{
		WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
		builder.Logging.ClearProviders();
		builder.WebHost.UseUrls(url);
		WebApplication app = builder.Build();
		byte[] image = BlankPng();
		app.Use(async (HttpContext context, Func<Task> next) =>
		{
			Console.WriteLine("CrossServer: " + context.Request.Method + " " + context.Request.Path + context.Request.QueryString);
			await next();
		});
		app.MapGet("/cross/", (HttpContext context) =>
			"http://" + context.Request.Host + "/cross/banner_" + context.Request.Query["title"] + ".png|http://" + context.Request.Host + "/cross/link?title=" + context.Request.Query["title"]);
		app.MapGet("/cross/{file}.png", () => Results.Bytes(image, "image/png"));
		return app;
	}

	private static byte[] BlankPng()
	{
		using MemoryStream stream = new MemoryStream();
		new ImageWriter().WritePng(new byte[IMAGE_WIDTH * IMAGE_HEIGHT * 4], IMAGE_WIDTH, IMAGE_HEIGHT, ColorComponents.RedGreenBlueAlpha, stream);
		return stream.ToArray();
	}
}
