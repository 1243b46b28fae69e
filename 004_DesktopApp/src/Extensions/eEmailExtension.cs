using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using DesktopApp.Enums;
using xClientInterfaces;

namespace DesktopApp.Extensions
{
    /// <summary>
    /// Класс для работы с почтовыми ящиками
    /// </summary>
    internal static class eEmailExtension 
    {
        /// <summary>
        /// Длина строки с именем домена, по RFC 1035
        /// </summary>
        private const int DOMAIN_NAME_MAX_SIZE = 255;

        /// <summary>
        /// Регулярное выражение для проверки содержимого баарина сервиса
        /// </summary>
        private const string REGEX_LABEL = "[a-zA-Z0-9](?:[a-zA-Z0-9-]{0,61}[a-zA-Z0-9])?";

        /// <summary>
        /// Регулярное выражение для проверки имени DNS
        /// </summary>
        private const string REGEX_SERVICE = "^([a-zA-Z0-9](?:[a-zA-Z0-9-]{0,61}[a-zA-Z0-9])?\\.)+[a-zA-Z0-9](?:[a-zA-Z0-9-]{0,61}[a-zA-Z0-9])?$";

        /// <summary>
        /// Регулярное выражение для проверки адреса почты
        /// </summary>
        private const string REGEX_EMAIL = @"^[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}$";

        /// <summary>
        /// Регулярное выражение для проверки формата почты с внедренными  в адрес пользователя
        /// </summary>
        private const string REGEX_EMAIL_EX = @"^(?!\.)((?!.*\.{2})[a-zA-Z0-9\u0080-\u00FF\u0100-\u017F\u0180-\u024F\u0250-\u02AF\u0300-\u036F\u0370-\u03FF\u0400-\u04FF\u0500-\u052F\u0530-\u058F\u0590-\u05FF\u0600-\u06FF\u0700-\u074F\u0750-\u077F\u0780-\u07BF\u07C0-\u07FF\u0900-\u097F\u0980-\u09FF\u0A00-\u0A7F\u0A80-\u0AFF\u0B00-\u0B7F\u0B80-\u0BFF\u0C00-\u0C7F\u0C80-\u0CFF\u0D00-\u0D7F\u0D80-\u0DFF\u0E00-\u0E7F\u0E80-\u0EFF\u0F00-\u0FFF\u1000-\u109F\u10A0-\u10FF\u1100-\u11FF\u1200-\u137F\u1380-\u139F\u13A0-\u13FF\u1400-\u167F\u1680-\u169F\u16A0-\u16FF\u1700-\u171F\u1720-\u173F\u1740-\u175F\u1760-\u177F\u1780-\u17FF\u1800-\u18AF\u1900-\u194F\u1950-\u197F\u1980-\u19DF\u19E0-\u19FF\u1A00-\u1A1F\u1B00-\u1B7F\u1D00-\u1D7F\u1D80-\u1DBF\u1DC0-\u1DFF\u1E00-\u1EFF\u1F00-\u1FFF\u20D0-\u20FF\u2100-\u214F\u2C00-\u2C5F\u2C60-\u2C7F\u2C80-\u2CFF\u2D00-\u2D2F\u2D30-\u2D7F\u2D80-\u2DDF\u2F00-\u2FDF\u2FF0-\u2FFF\u3040-\u309F\u30A0-\u30FF\u3100-\u312F\u3130-\u318F\u3190-\u319F\u31C0-\u31EF\u31F0-\u31FF\u3200-\u32FF\u3300-\u33FF\u3400-\u4DBF\u4DC0-\u4DFF\u4E00-\u9FFF\uA000-\uA48F\uA490-\uA4CF\uA700-\uA71F\uA800-\uA82F\uA840-\uA87F\uAC00-\uD7AF\uF900-\uFAFF\.!#$%&'*+-/=?^_`{|}~\-\d]+)@(?!\.)([a-zA-Z0-9\u0080-\u00FF\u0100-\u017F\u0180-\u024F\u0250-\u02AF\u0300-\u036F\u0370-\u03FF\u0400-\u04FF\u0500-\u052F\u0530-\u058F\u0590-\u05FF\u0600-\u06FF\u0700-\u074F\u0750-\u077F\u0780-\u07BF\u07C0-\u07FF\u0900-\u097F\u0980-\u09FF\u0A00-\u0A7F\u0A80-\u0AFF\u0B00-\u0B7F\u0B80-\u0BFF\u0C00-\u0C7F\u0C80-\u0CFF\u0D00-\u0D7F\u0D80-\u0DFF\u0E00-\u0E7F\u0E80-\u0EFF\u0F00-\u0FFF\u1000-\u109F\u10A0-\u10FF\u1100-\u11FF\u1200-\u137F\u1380-\u139F\u13A0-\u13FF\u1400-\u167F\u1680-\u169F\u16A0-\u16FF\u1700-\u171F\u1720-\u173F\u1740-\u175F\u1760-\u177F\u1780-\u17FF\u1800-\u18AF\u1900-\u194F\u1950-\u197F\u1980-\u19DF\u19E0-\u19FF\u1A00-\u1A1F\u1B00-\u1B7F\u1D00-\u1D7F\u1D80-\u1DBF\u1DC0-\u1DFF\u1E00-\u1EFF\u1F00-\u1FFF\u20D0-\u20FF\u2100-\u214F\u2C00-\u2C5F\u2C60-\u2C7F\u2C80-\u2CFF\u2D00-\u2D2F\u2D30-\u2D7F\u2D80-\u2DDF\u2F00-\u2FDF\u2FF0-\u2FFF\u3040-\u309F\u30A0-\u30FF\u3100-\u312F\u3130-\u318F\u3190-\u319F\u31C0-\u31EF\u31F0-\u31FF\u3200-\u32FF\u3300-\u33FF\u3400-\u4DBF\u4DC0-\u4DFF\u4E00-\u9FFF\uA000-\uA48F\uA490-\uA4CF\uA700-\uA71F\uA800-\uA82F\uA840-\uA87F\uAC00-\uD7AF\uF900-\uFAFF\-\.\d]+)((\.([a-zA-Z\u0080-\u00FF\u0100-\u017F\u0180-\u024F\u0250-\u02AF\u0300-\u036F\u0370-\u03FF\u0400-\u04FF\u0500-\u052F\u0530-\u058F\u0590-\u05FF\u0600-\u06FF\u0700-\u074F\u0750-\u077F\u0780-\u07BF\u07C0-\u07FF\u0900-\u097F\u0980-\u09FF\u0A00-\u0A7F\u0A80-\u0AFF\u0B00-\u0B7F\u0B80-\u0BFF\u0C00-\u0C7F\u0C80-\u0CFF\u0D00-\u0D7F\u0D80-\u0DFF\u0E00-\u0E7F\u0E80-\u0EFF\u0F00-\u0FFF\u1000-\u109F\u10A0-\u10FF\u1100-\u11FF\u1200-\u137F\u1380-\u139F\u13A0-\u13FF\u1400-\u167F\u1680-\u169F\u16A0-\u16FF\u1700-\u171F\u1720-\u173F\u1740-\u175F\u1760-\u177F\u1780-\u17FF\u1800-\u18AF\u1900-\u194F\u1950-\u197F\u1980-\u19DF\u19E0-\u19FF\u1A00-\u1A1F\u1B00-\u1B7F\u1D00-\u1D7F\u1D80-\u1DBF\u1DC0-\u1DFF\u1E00-\u1EFF\u1F00-\u1FFF\u20D0-\u20FF\u2100-\u214F\u2C00-\u2C5F\u2C60-\u2C7F\u2C80-\u2CFF\u2D00-\u2D2F\u2D30-\u2D7F\u2D80-\u2DDF\u2F00-\u2FDF\u2FF0-\u2FFF\u3040-\u309F\u30A0-\u30FF\u3100-\u312F\u3130-\u318F\u3190-\u319F\u31C0-\u31EF\u31F0-\u31FF\u3200-\u32FF\u3300-\u33FF\u3400-\u4DBF\u4DC0-\u4DFF\u4E00-\u9FFF\uA000-\uA48F\uA490-\uA4CF\uA700-\uA71F\uA800-\uA82F\uA840-\uA87F\uAC00-\uD7AF\uF900-\uFAFF]){2,63})+)$";

        /// <summary>
        /// Метод проверяет строку на соответствие регулярному выражению
        /// </summary>
        /// <param name="_text">Проверяемая строка</param>
        /// <param name="_regex">Регулярное выражение</param>
        /// <returns>true - строка соответствует выражению</returns>
        private static bool IsRegexMatch(string _text, string _regex)
        {
            if (_text == null || _regex == null)
                return false;

            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(_regex);
            return regex.IsMatch(_text);
        }
        
        /// <summary>
        /// Метод осуществляет проверку валидности адреса почтового ящика
        /// </summary>
        /// <returns>true - адрес может существовать</returns>
        internal static bool IsValidAddress(this string _email)
        {
            if (String.IsNullOrEmpty(_email))
                return false;

            //Проверяем адрес по лучашему и опробованному шаблону
            if (IsRegexMatch(_email, REGEX_EMAIL) == true)
                return true;

            //Проверяем адрес по расширенному шаблону и проверкой на кирилицу
            if (IsRegexMatch(_email, REGEX_EMAIL_EX) == true)
                return true;

            return false;
        }

        /// <summary>
        /// Метод извлекает почтовый сервис
        /// </summary>
        /// <param name="emailAddress">Адрес почтового ящика</param>
        /// <returns>Имя почтового сервиса</returns>
        internal static string GetEmailProvider(this string emailAddress)
        {
            int idx = emailAddress.IndexOf('@');
            if (idx < 0)
                throw new ArgumentException("Argument '" + emailAddress + "' - is not a valid email address", nameof(emailAddress));

            return emailAddress.Substring(idx + 1);
        }

        /// <summary>
        /// Метод осуществляет проверку входной строки с названием сервиса 
        /// </summary>
        internal static bool IsValidService(this string _service)
        {
            //Входная строка должна быть not null
            if (_service == null || _service.Length > DOMAIN_NAME_MAX_SIZE)
                return false;

            //Адрес сервоса должен быть валидным
            return IsRegexMatch(_service, REGEX_SERVICE);
        }

        /// <summary>
        /// Метод склеивает рещультирующую строку с разделителем
        /// </summary>
        internal static string AsString(this string[] strings, string separator = ";")
        {
            return String.Join(separator, strings);
        }

        /// <summary>
        /// Обобщенный метод добавления аргумента
        /// </summary>
        /// <returns>Возвращем true, если удалось добавить проперть в лист</returns>
        private static bool TryAddValue<TK, TV, T>(this Dictionary<TK, TV> args, TK key, T value) where T : TV
        {
            if (args.ContainsKey(key) == false)
            {
                try
                {
                    args[key] = value;
                    return true;
                }
                catch (InvalidCastException)
                {
                    System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(TV));
                    if (converter.CanConvertFrom(value.GetType()))
                    {
                        args[key] = (TV)converter.ConvertFrom(value);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Обобщенный метод получения аргумента по ключу
        /// </summary>
        private static bool TryGetValue<TK, TV, T>(this Dictionary<TK, TV> args, TK key, out T value) where T : TV
        {
            if (args.ContainsKey(key))
            {
                TV tv = args[key];
                try
                {
                    value = (T)tv;
                    return true;
                }
                catch (InvalidCastException)
                {
                    var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
                    if (converter.CanConvertFrom(tv.GetType()))
                    {
                        value = (T)converter.ConvertFrom(tv);
                        return true;
                    }
                }
            }
            value = default(T);
            return false;
        }

        /// <summary>
        /// Отдаем значение, соответствующее заданному ключу. Если ключа нет - возвращаем дефолтное значение
        /// </summary>
        private static T GetValueOrDefault<TK, TV, T>(this Dictionary<TK, TV> args, TK key) where T : TV
        {
            T value;
            return TryGetValue(args, key, out value) ? value : default(T);
        }

        /// <summary>
        /// Добавляем аргумент, если его нет. Если есть - просто выходим
        /// </summary>
        internal static bool TryAddValue<T>(this Dictionary<string, object> args, string key, T value)
        {
            return TryAddValue<string, object, T>(args, key, value);
        }

        /// <summary>
        /// Получаем значение, если оно есть и приводится к нужному типу
        /// </summary>
        internal static bool TryGetValue<T>(this Dictionary<string, object> args, string key, out T value)
        {
            return TryGetValue<string, object, T>(args, key, out value);
        }

        /// <summary>
        /// Отдаем значение, соответствующее заданному ключу. Если ключа нет - возвращаем дефолтное значение
        /// </summary>
        internal static T GetValueOrDefault<T>(this Dictionary<string, object> args, string key)
        {
            return GetValueOrDefault<string, object, T>(args, key);
        }

        /// <summary>
        /// Переводит состояние адреса к удачному или нет
        /// </summary>
        internal static bool IsFailed(this eCryptomailAddressState addressState)
        {
            return addressState == eCryptomailAddressState.FAIL_CHECK ||
                addressState == eCryptomailAddressState.INVALID_PHONE_NUMBER ||
                addressState == eCryptomailAddressState.FAIL_SETUP;
        }

        /// <summary>
        /// Проверяет, является ли состояние адреса запрос на ввод номера телефона
        /// </summary>
        internal static bool IsNeedPhone(this eCryptomailAddressState addressState)
        {
            return addressState == eCryptomailAddressState.UNDEFINED ||
                addressState == eCryptomailAddressState.NEED_PHONE_NUMBER ||
                addressState == eCryptomailAddressState.INVALID_PHONE_NUMBER;
        }
    }
}
