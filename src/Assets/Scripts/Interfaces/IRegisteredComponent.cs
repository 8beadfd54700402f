/*
 * Implementers report a base class Type through one parameterless method.
 */
using System;

public interface IRegisteredComponent
{
    Type GetRegisteredComponentBaseClassType();
}
