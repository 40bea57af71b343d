namespace DYMO.Common
{
	/// <summary>
	/// Two values of one type, such as a from-to range.
	/// </summary>
	public class Pair<T>
	{
		public T First { get; set; }
		public T Second { get; set; }

		public Pair(T first, T second)
		{
			First = first;
			Second = second;
		}
	}

	/// <summary>
	/// Two values of two types.
	/// </summary>
	public class Pair<T1, T2>
	{
		public T1 First { get; set; }
		public T2 Second { get; set; }

		public Pair(T1 first, T2 second)
		{
			First = first;
			Second = second;
		}
	}
}
