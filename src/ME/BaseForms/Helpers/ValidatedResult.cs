/*
 * Carries either a successful value or an error message, and is created only through
 * CreateForSuccess or CreateForError because the constructor is private; Success records which of
 * the two it holds.
 */
using System;

namespace ME.BaseForms.Helpers
{
    public class ValidatedResult<T>
    {
        private readonly T _result;
        private readonly string _errorMessage;

        public bool Success { get; }

        public static ValidatedResult<T> CreateForSuccess(T result) => new ValidatedResult<T>(true, result, null);

        public static ValidatedResult<T> CreateForError(string errorMessage) => new ValidatedResult<T>(false, default, errorMessage);

        /// <summary>
        /// Reading the side that was not set throws InvalidOperationException, so callers check
        /// Success before calling GetResult or GetErrorMessage.
        /// </summary>
        public T GetResult()
        {
            if (!Success) throw new InvalidOperationException();

            return _result;
        }

        public string GetErrorMessage()
        {
            if (Success) throw new InvalidOperationException();

            return _errorMessage;
        }

        private ValidatedResult(bool success, T? result, string? errorMessage)
        {
            Success = success;
            _result = result;
            _errorMessage = errorMessage;
        }
    }
}
