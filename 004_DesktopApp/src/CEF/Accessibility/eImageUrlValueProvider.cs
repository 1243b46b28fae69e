/*
 * Gives UI Automation a fixed, read-only text value; any attempt to set the value throws
 * InvalidOperationException.
 */
using System;
using System.Windows.Automation.Provider;

namespace DesktopApp.CEF.Accessibility
{
    class eImageUrlValueProvider : IValueProvider
	{
		public eImageUrlValueProvider(string _value)
		{
			Value = _value;
		}

		public string Value { get; }

        public bool IsReadOnly => true;

        public void SetValue(string value)
		{
			throw new InvalidOperationException();
		}
    }
}
