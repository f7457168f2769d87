/*
 * Serializable model with no fields, so it carries no data.
 */
using System;

namespace LANVEVEX.Model
{
    [Serializable]
    public class RequirementData
    {
    }
}
