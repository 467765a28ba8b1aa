namespace Newtonsoft.Json
{
	public interface IArrayPool<T>
	{
		/// <summary>
		/// Rented arrays may be longer than minimumLength and must be returned after use.
		/// </summary>
		T[] Rent(int minimumLength);
		void Return(T[] array);
	}
}
