-- Demo data of the till's local store: the master data as a download from the server leaves it.
\set local 1
\ir server_data.sql
insert into t_DownTime values (1, now(), '1890-01-01', '0002', 'localhost', 'localhost', 'localhost');
insert into t_Report values ('销售单', '销售小票', convert_to('销售小票', 'UTF8'), true);
