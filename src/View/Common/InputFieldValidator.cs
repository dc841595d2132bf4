/*
 * Strips surrogate characters, such as most emoji, from an InputField as they are typed.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
	public class InputFieldValidator : MonoBehaviour
	{
		private void Start()
		{
			InputField inputField = GetComponent<InputField>();
			// The added character is the only part of the input checked; existing text and
			// position are ignored.
			inputField.onValidateInput += (input, charIndex, addedChar) => Validate(addedChar);
		}

		private char Validate(char charToValidate)
		{
			if (Char.IsSurrogate(charToValidate))
				charToValidate = '\0';
			return charToValidate;
		}
	}
}
