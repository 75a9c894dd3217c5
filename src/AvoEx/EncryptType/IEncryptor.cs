/*
 * Wraps a value of type T that can be read back as T and replaced.
 */
namespace AvoEx.EncryptType
{
	public interface IEncryptor<T>
	{
		T ToSystemType();
		void SetValue(T value);
	}
}
