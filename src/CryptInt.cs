/*
 * Stores an int with its 16-bit halves swapped and XORed with a fixed constant, so the raw field
 * never holds the plain number.
 */
using UnityEngine;

public struct CryptInt {

  private int value;

  public CryptInt(int val) {
    value = (int)((((uint)val >> 16) | ((uint)val << 16)) ^ 0xDEADFACE);
  }

  public static implicit operator CryptInt(int val) {
    return new CryptInt(val);
  }

  public static implicit operator int(CryptInt val) {
    // Undoes the constructor in reverse order: XOR with the same constant, then swap the halves
    // back.
    return (int)(unchecked((uint)val.value ^ 0xDEADFACE) >> 16) | ((int)(unchecked((uint)val.value ^ 0xDEADFACE) << 16));
  }
}
