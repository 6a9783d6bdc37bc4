/*
 * Row keyed by a DateTime, PkDate, rather than by a number.
 */
namespace Entities.Entities;

public class Time
{
    public DateTime PkDate { get; set; }
}
