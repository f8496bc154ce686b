-- Stands in for the built-in functions and operators of SQL Server (T-SQL) and Access (Jet SQL) that the
-- program's SQL uses, so that PostgreSQL takes them. Loaded into every database by setup.sh (as superuser).

-- isnull(x): Jet, one argument, true when x is null.  isnull(a, b): T-SQL, b when a is null.
create or replace function isnull(anyelement) returns boolean language sql immutable as 'select $1 is null';
create or replace function isnull(anycompatible, anycompatible) returns anycompatible language sql immutable as 'select coalesce($1, $2)';
create or replace function isnull(boolean, integer) returns boolean language sql immutable as 'select coalesce($1, $2 <> 0)';
create or replace function iif(boolean, anycompatible, anycompatible) returns anycompatible language sql immutable
    as 'select case when $1 then $2 else $3 end';

create or replace function getdate() returns timestamp language sql stable as 'select localtimestamp';
create or replace function len(text) returns integer language sql immutable as 'select length(rtrim($1))';
create or replace function charindex(text, text, integer default 1) returns integer language sql immutable
    as 'select case when $3 <= 1 then strpos($2, $1) else coalesce(nullif(strpos(substr($2, $3), $1), 0) + $3 - 1, 0) end';
create or replace function isnumeric(text) returns integer language sql immutable
    as $$select case when $1 ~ '^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?\s*$' then 1 else 0 end$$;
create or replace function space(integer) returns text language sql immutable as 'select repeat('' '', $1)';
create or replace function replicate(text, integer) returns text language sql immutable as 'select repeat($1, $2)';

-- dates
create or replace function year(timestamp) returns integer language sql immutable as 'select extract(year from $1)::int';
create or replace function month(timestamp) returns integer language sql immutable as 'select extract(month from $1)::int';
create or replace function day(timestamp) returns integer language sql immutable as 'select extract(day from $1)::int';
-- unit: year quarter month doy day week weekday hour minute second millisecond (the bridge spells T-SQL's abbreviations out)
create or replace function datepart(text, timestamp) returns integer language sql immutable as $$
    select case lower($1) when 'weekday' then extract(dow from $2)::int + 1
                          when 'millisecond' then (extract(milliseconds from $2)::int % 1000)
                          else date_part(lower($1), $2)::int end$$;
create or replace function datediff(text, timestamp, timestamp) returns integer language sql immutable as $$
    select case lower($1)
        when 'year' then extract(year from $3)::int - extract(year from $2)::int
        when 'quarter' then (extract(year from $3)::int * 4 + extract(quarter from $3)::int) - (extract(year from $2)::int * 4 + extract(quarter from $2)::int)
        when 'month' then (extract(year from $3)::int * 12 + extract(month from $3)::int) - (extract(year from $2)::int * 12 + extract(month from $2)::int)
        when 'week' then ((date_trunc('day', $3)::date - extract(dow from $3)::int) - (date_trunc('day', $2)::date - extract(dow from $2)::int)) / 7
        when 'hour' then (extract(epoch from date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600)::int
        when 'minute' then (extract(epoch from date_trunc('minute', $3) - date_trunc('minute', $2)) / 60)::int
        when 'second' then extract(epoch from date_trunc('second', $3) - date_trunc('second', $2))::int
        else $3::date - $2::date end$$;
create or replace function dateadd(text, numeric, timestamp) returns timestamp language sql immutable as $$
    select $3 + case lower($1) when 'quarter' then 3 * $2 * interval '1 month' when 'weekday' then $2 * interval '1 day'
                               when 'doy' then $2 * interval '1 day' else $2 * ('1 ' || lower($1))::interval end$$;

-- '+' joins strings (T-SQL and Jet)
create or replace function pgbridge_concat(text, text) returns text language sql immutable as 'select $1 || $2';
do $$ begin
    if not exists (select 1 from pg_operator where oprname = '+' and oprleft = 'text'::regtype and oprright = 'text'::regtype) then
        create operator + (leftarg = text, rightarg = text, function = pgbridge_concat);
    end if;
end $$;

-- bit columns are boolean: bool = 0/1 (and Jet's -1 for true), in both orders
create or replace function pgbridge_booleq(boolean, integer) returns boolean language sql immutable as 'select $1 = ($2 <> 0)';
create or replace function pgbridge_boolne(boolean, integer) returns boolean language sql immutable as 'select $1 <> ($2 <> 0)';
create or replace function pgbridge_inteq(integer, boolean) returns boolean language sql immutable as 'select $2 = ($1 <> 0)';
create or replace function pgbridge_intne(integer, boolean) returns boolean language sql immutable as 'select $2 <> ($1 <> 0)';
do $$ begin
    if not exists (select 1 from pg_operator where oprname = '=' and oprleft = 'boolean'::regtype and oprright = 'integer'::regtype) then
        create operator = (leftarg = boolean, rightarg = integer, function = pgbridge_booleq, commutator = =, negator = <>);
        create operator <> (leftarg = boolean, rightarg = integer, function = pgbridge_boolne, commutator = <>, negator = =);
        create operator = (leftarg = integer, rightarg = boolean, function = pgbridge_inteq, commutator = =, negator = <>);
        create operator <> (leftarg = integer, rightarg = boolean, function = pgbridge_intne, commutator = <>, negator = =);
    end if;
end $$;
-- insert/update of 0/1 into a boolean column
update pg_cast set castcontext = 'a' where castsource = 'integer'::regtype and casttarget = 'boolean'::regtype;
