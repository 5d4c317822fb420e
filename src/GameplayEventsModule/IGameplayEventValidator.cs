using System;

namespace GameplayEventsModule
{
	/// <summary>
	/// Валидирует как событие вошло в сцену
	/// </summary>
	public interface IGameplayEventValidator : IDisposable
	{
		/// <summary>
		/// A plain int, so the compiler does not check validator type ids.
		/// </summary>
		int ValidatorType { get; }

		/// <summary>
		/// Raised by the implementation; this interface does not tie it to Check returning true.
		/// </summary>
		event Action Verified;

		/// <summary>
		/// Метод проверки. Вызывается из GameplayEventController до тех пор, пока не вернет true
		/// Если метод верент true он больше не вызывается!
		/// </summary>
		/// <returns>Возвращает результат успешности валидации</returns>
		bool Check();
	}
}
