// Stand-in for Unity's UI components (nothing is drawn: a Text keeps its text, a Button its listeners), its events,
// and UnityWebRequest, which really fetches http and file URLs.
using System.Collections.Generic;
using System.Net;
using System.Text;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void RemoveAllListeners()
		{
			listeners.Clear();
		}

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}
}

namespace UnityEngine
{
	public class AsyncOperation
	{
	}
}

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public string text;
	}

	public class UnityWebRequest
	{
		public string url;
		public string error;
		public DownloadHandler downloadHandler = new DownloadHandler();

		public static UnityWebRequest Get(string uri)
		{
			return new UnityWebRequest { url = uri };
		}

		/// <summary>
		/// Fetches at once; a failed fetch leaves error set and the text null.
		/// </summary>
		public AsyncOperation SendWebRequest()
		{
			using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
			{
				try
				{
					downloadHandler.text = client.DownloadString(url);
				}
				catch (WebException e)
				{
					error = e.Message;
				}
			}
			return new AsyncOperation();
		}

		// Nothing native is held here.
		public void Dispose()
		{
		}
	}
}
