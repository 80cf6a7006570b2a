using System;
using System.Collections.Concurrent;
using System.Net.Http;

/// <summary>
/// Posts named data over HTTP to the address in the UploadAddress setting, the name in the query
/// ("?name="). The reply, or the failure when none comes or the status is not a success, is queued
/// and handed back on the game's thread by RunCallbacks, which GameLogic.Frame calls.
/// </summary>
public sealed class Uploader
{
	private static readonly HttpClient client = new HttpClient();

	private readonly ConcurrentQueue<Action> callbacks = new ConcurrentQueue<Action>();

	public async void Upload(string name, byte[] data, Action<byte[]> onReply, Action onFailure)
	{
		try
		{
			string address = GameLogic.Instance.Settings.UploadAddress.ReadValue() + "?name=" + Uri.EscapeDataString(name);
			using (HttpResponseMessage response = await client.PostAsync(address, new ByteArrayContent(data)))
			{
				response.EnsureSuccessStatusCode();
				byte[] reply = await response.Content.ReadAsByteArrayAsync();
				callbacks.Enqueue(() => onReply(reply));
			}
		}
		catch (Exception)
		{
			callbacks.Enqueue(onFailure);
		}
	}

	public void RunCallbacks()
	{
		Action callback;
		while (callbacks.TryDequeue(out callback))
		{
			callback();
		}
	}
}
